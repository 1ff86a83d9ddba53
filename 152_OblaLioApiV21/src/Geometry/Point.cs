using System;

namespace OblaLio.Api.V21.Geometry
{
    /// <summary>
    /// A point in space (as V19's is written), wrapping the program point, with what the V21
    /// callers use.
    /// </summary>
    [Serializable]
    public struct Point : IEquatable<Point>
    {
        readonly OblaLio.Geometry.Point3D subject;

        private Point(OblaLio.Geometry.Point3D subject)
        {
            this.subject = subject;
        }

        internal static Point Wrap(OblaLio.Geometry.Point3D subject)
        {
            return new Point(subject);
        }

        internal static OblaLio.Geometry.Point3D Unwrap(string argName, Point wrapper)
        {
            return wrapper.subject;
        }

        public bool Equals(Point other)
        {
            return subject == other.subject;
        }

        public override bool Equals(object obj)
        {
            return obj is Point && Equals((Point)obj);
        }

        public override int GetHashCode()
        {
            return subject.GetHashCode();
        }
    }
}
