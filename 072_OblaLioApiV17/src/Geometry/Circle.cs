namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A circle of the program wrapped for V17 (as V16's Circle): made from a frame and a radius;
    /// Curve.Wrap gives it for a circle.
    /// </summary>
    public class Circle : Curve
    {
        readonly OblaLio.Geometry.Circle subject;

        internal Circle(OblaLio.Geometry.Circle subject)
            : base(subject)
        {
            this.subject = subject;
        }

        internal static OblaLio.Geometry.Circle Unwrap(string argName, Circle wrapper)
        {
            return wrapper == null ? null : wrapper.subject;
        }

        /// <summary>
        /// The circle about the frame's origin in the plane of its X and Y directions.
        /// </summary>
        public static Circle Create(Frame frame, double radius)
        {
            OblaLio.Geometry.IFrame f = Frame.Unwrap("frame", frame);
            return new Circle(new OblaLio.Geometry.Circle(f.Origin, f.DirX, f.DirY, radius));
        }

        /// <summary>
        /// The plane of the circle.
        /// </summary>
        public Plane Plane
        {
            get { return Plane.Wrap(subject.Plane); }
        }

        public double Radius
        {
            get { return subject.Radius; }
        }
    }
}
