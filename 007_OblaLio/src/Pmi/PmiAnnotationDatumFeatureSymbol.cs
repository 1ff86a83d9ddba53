using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A datum feature symbol: its label, the id of the datum feature it names and whether its
    /// triangle is filled.
    /// </summary>
    [Serializable]
    public class PmiAnnotationDatumFeatureSymbol : PmiAnnotation
    {
        public string Label { get; set; }

        public int DatumFeatureID { get; set; }

        public bool FilledTriangle { get; set; }
    }
}
