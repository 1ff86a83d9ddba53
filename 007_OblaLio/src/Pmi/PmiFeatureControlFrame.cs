using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// One frame of a geometric tolerance: the characteristic, the tolerance values as written
    /// (with their zone modifiers), the symbol before the first value and the datum references.
    /// </summary>
    [Serializable]
    public class PmiFeatureControlFrame
    {
        private readonly DatumReferenceList datumReferenceList = new DatumReferenceList();

        public ToleranceType ToleranceType { get; set; }

        public string Tolerance1 { get; set; }

        public string Tolerance2 { get; set; }

        public ToleranceValueType DiameterModifier { get; set; }

        public DatumReferenceList DatumReferenceList
        {
            get { return datumReferenceList; }
        }

        /// <summary>
        /// A frame with no characteristic and no value.
        /// </summary>
        public bool IsEmpty
        {
            get { return ToleranceType == ToleranceType.None && string.IsNullOrEmpty(Tolerance1) && string.IsNullOrEmpty(Tolerance2) && datumReferenceList.Count == 0; }
        }
    }
}
