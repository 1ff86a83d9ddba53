namespace OblaLio.Api.V16.Geometry
{
    /// <summary>A circle in the XY plane of its frame.</summary>
    /// <remarks>Use the Wrap and Unwrap methods to convert between OblaLio.Api.V16.Geometry.Circle and OblaLio.Geometry.Circle(internal).</remarks>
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

        /// <summary>Creates a circle of the given radius about the frame's origin, in the frame's XY plane.</summary>
        public static Circle Create(Frame frame, double radius)
        {
            OblaLio.Geometry.IFrame f = Frame.Unwrap("frame", frame);
            return new Circle(new OblaLio.Geometry.Circle(f.Origin, f.DirX, f.DirY, radius));
        }

        /// <summary>The frame of the circle: its origin is the centre, its Z direction the axis.</summary>
        public Frame Frame
        {
            get { return Frame.Wrap(subject.Frame); }
        }

        /// <summary>The plane of the circle.</summary>
        public Plane Plane
        {
            get { return Plane.Wrap(subject.Plane); }
        }

        /// <summary>The radius.</summary>
        public double Radius
        {
            get { return subject.Radius; }
        }
    }
}
