using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A datum target line: its point size and whether its end points are shown.
    /// </summary>
    [Serializable]
    public class PmiAnnotationDatumTargetLine : PmiAnnotation
    {
        public double PointSize { get; set; }

        public bool ShowPoints { get; set; }
    }
}
