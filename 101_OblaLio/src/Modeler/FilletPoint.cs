using System;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// A point along a fillet that sets the radius there: the point in space, its proportion along
    /// the blend and the signed radius.
    /// </summary>
    public class FilletPoint : IFilletPoint
    {
        public FilletPoint(Point3D refPoint, double proportion, double signedRadius)
        {
            RefPoint = refPoint;
            Proportion = proportion;
            SignedRadius = signedRadius;
        }

        /// <summary>
        /// The point lies on the blend face at the proportion of its U interval (isAlongU) or of its
        /// V interval, half way across the other one.
        /// </summary>
        public FilletPoint(IFace face, bool isAlongU, double proportion, double signedRadius)
            : this(GetRefPoint(face, isAlongU, proportion), proportion, signedRadius)
        {
        }

        static Point3D GetRefPoint(IFace face, bool isAlongU, double proportion)
        {
            BoxUV box = face.BoxUV;
            double u = box.IntervalU.Start + (isAlongU ? proportion : 0.5) * box.IntervalU.Span;
            double v = box.IntervalV.Start + (isAlongU ? 0.5 : proportion) * box.IntervalV.Span;
            return ((IHasSurface)face).Evaluate(new ParamUV(u, v)).Point;
        }

        /// <summary>
        /// Magnitude only; the side to round is carried by SignedRadius.
        /// </summary>
        public double Radius
        {
            get { return Math.Abs(SignedRadius); }
        }

        public double SignedRadius { get; set; }

        public double Proportion { get; set; }

        public Point3D RefPoint { get; set; }

        public override string ToString()
        {
            return string.Format("Radius {0}, {1}", SignedRadius, RefPoint);
        }
    }
}
