namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// Base of the V17 geometry wrappers over the program's geometry (as V19's): whether a point
    /// lies on it, and the point of it nearest a given one.
    /// </summary>
    public class Geometry : Base, ISpatial
    {
        internal Geometry(OblaLio.Geometry.IGeometry subject)
            : base(subject)
        {
        }

        private new OblaLio.Geometry.IGeometry RawSubject
        {
            get { return (OblaLio.Geometry.IGeometry)base.RawSubject; }
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static OblaLio.Geometry.IGeometry Unwrap(string argName, Geometry wrapper)
        {
            if (wrapper == null)
                return null;
            return wrapper.RawSubject;
        }

        public Point ProjectPoint(Point point)
        {
            return RemoteObject.Result<Point>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => Point.Wrap(((OblaLio.Geometry.ISpatial)RawSubject).ProjectPoint(Point.Unwrap("point", point))));
        }

        public bool ContainsPoint(Point point)
        {
            return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => ((OblaLio.Geometry.ISpatial)RawSubject).ContainsPoint(Point.Unwrap("point", point)));
        }
    }
}
