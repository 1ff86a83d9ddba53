using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// One straight hatch stroke of a section, from Start to End.
    /// </summary>
    public class HatchLine
    {
        private readonly Point3D start;
        private readonly Point3D end;

        public HatchLine(Point3D start, Point3D end)
        {
            this.start = start;
            this.end = end;
        }

        public Point3D Start
        {
            get { return start; }
        }

        public Point3D End
        {
            get { return end; }
        }

        /// <summary>
        /// True when the point lies on the stroke, between Start and End, within the length
        /// accuracy.
        /// </summary>
        public bool ContainsPoint(Point3D point)
        {
            Vector along = end - start;
            Vector toPoint = point - start;
            double t = Accuracy.LengthIsZero(along.Magnitude) ? 0 : Vector.Dot(toPoint, along) / along.MagnitudeSquared;
            if (t < 0)
                t = 0;
            else if (t > 1)
                t = 1;
            return Accuracy.LengthIsZero((toPoint - t * along).Magnitude);
        }
    }
}
