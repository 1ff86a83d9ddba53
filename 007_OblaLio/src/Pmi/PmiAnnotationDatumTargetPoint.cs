using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// The point or area of a datum target: its kind (point, circle, rectangle), size, rotation and
    /// hatching.
    /// </summary>
    [Serializable]
    public class PmiAnnotationDatumTargetPoint : PmiAnnotation
    {
        public DatumTargetPointType DatumTargetPointType { get; set; }

        public double PointSize { get; set; }

        public double Radius { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public double HatchAngle { get; set; }

        public double HatchSpacing { get; set; }
    }
}
