using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// The PMI annotation of a datum feature (its Label), linked to its symbols and targets.
    /// </summary>
    [Serializable]
    public class PmiAnnotationDatumFeature : PmiAnnotation
    {
        public string Label { get; set; }
    }
}
