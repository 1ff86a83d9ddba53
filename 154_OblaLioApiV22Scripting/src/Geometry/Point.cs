using System;

namespace OblaLio.Api.V22.Geometry
{
    /// <summary>
    /// A 3D point, as V23's (wrapping it), with the members the V22 callers use.
    /// </summary>
    [Serializable]
    public struct Point : IEquatable<Point>
    {
        internal readonly V23.Geometry.Point Inner;

        internal Point(V23.Geometry.Point inner)
        {
            Inner = inner;
        }

        /// <summary>
        /// The point at the origin.
        /// </summary>
        public static readonly Point Origin = new Point(V23.Geometry.Point.Origin);

        public static Point Create(double x, double y, double z)
        {
            return new Point(V23.Geometry.Point.Create(x, y, z));
        }

        public double X { get { return Inner.X; } }

        public double Y { get { return Inner.Y; } }

        public double Z { get { return Inner.Z; } }

        public bool Equals(Point other)
        {
            return Inner.Equals(other.Inner);
        }

        public override bool Equals(object obj)
        {
            return obj is Point && Equals((Point)obj);
        }

        public override int GetHashCode()
        {
            return Inner.GetHashCode();
        }

        /// <summary>
        /// Equal within the program's length accuracy, as V23's.
        /// </summary>
        public static bool operator ==(Point a, Point b)
        {
            return a.Inner == b.Inner;
        }

        public static bool operator !=(Point a, Point b)
        {
            return !(a == b);
        }
    }
}
