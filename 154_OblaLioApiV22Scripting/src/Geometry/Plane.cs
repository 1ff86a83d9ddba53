namespace OblaLio.Api.V22.Geometry
{
    /// <summary>
    /// A plane, as V23's (wrapping it), with the members the V22 callers use.
    /// </summary>
    public class Plane
    {
        internal readonly V23.Geometry.Plane Inner;

        private Plane(V23.Geometry.Plane inner)
        {
            Inner = inner;
        }

        public static Plane Create(Frame frame)
        {
            return new Plane(V23.Geometry.Plane.Create(frame.Inner));
        }

        /// <summary>
        /// The plane through the origin spanned by Y and Z (its normal along X), as V19's: a new
        /// plane on every access.
        /// </summary>
        public static Plane PlaneYZ
        {
            get { return Create(Frame.Create(Point.Origin, Direction.DirY, Direction.DirZ)); }
        }
    }
}
