using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A surface texture symbol: its fields, the process it asks for, whether it applies all
    /// around and its angle in degrees.
    /// </summary>
    [Serializable]
    public class PmiAnnotationRough : PmiAnnotation
    {
        private readonly RoughnessFieldList roughnessFields = new RoughnessFieldList();

        public RoughnessFieldList RoughnessFields
        {
            get { return roughnessFields; }
        }

        public RoughnessObtentionType RoughnessObtentionType { get; set; }

        public bool AllAroundSymbol { get; set; }

        public double Angle { get; set; }

        public RoughnessApplicabilityType RoughnessApplicabilityType { get; set; }
    }
}
