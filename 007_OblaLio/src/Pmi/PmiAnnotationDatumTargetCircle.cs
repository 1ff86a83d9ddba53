using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A datum target circle: its point size and whether its end points are shown.
    /// </summary>
    [Serializable]
    public class PmiAnnotationDatumTargetCircle : PmiAnnotation
    {
        public double PointSize { get; set; }

        public bool ShowPoints { get; set; }
    }
}
