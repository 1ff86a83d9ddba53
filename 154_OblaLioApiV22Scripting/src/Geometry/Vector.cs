using System;

namespace OblaLio.Api.V22.Geometry
{
    /// <summary>
    /// A 3D vector, as V23's (wrapping it), with the members the V22 callers use.
    /// </summary>
    [Serializable]
    public struct Vector : IEquatable<Vector>
    {
        internal readonly V23.Geometry.Vector Inner;

        internal Vector(V23.Geometry.Vector inner)
        {
            Inner = inner;
        }

        public static Vector Create(double x, double y, double z)
        {
            return new Vector(V23.Geometry.Vector.Create(x, y, z));
        }

        public bool Equals(Vector other)
        {
            return Inner.Equals(other.Inner);
        }

        public override bool Equals(object obj)
        {
            return obj is Vector && Equals((Vector)obj);
        }

        public override int GetHashCode()
        {
            return Inner.GetHashCode();
        }

        /// <summary>
        /// Equal when their components are (V23's Equals).
        /// </summary>
        public static bool operator ==(Vector a, Vector b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(Vector a, Vector b)
        {
            return !(a == b);
        }
    }
}
