using System;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>Represents a vector in three dimensions.</summary>
    /// <remarks>Use the Wrap and Unwrap methods to convert between OblaLio.Api.V23.Geometry.Vector and OblaLio.Geometry.Vector(internal).</remarks>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("({X}, {Y}, {Z})")]
    public struct Vector
    {
        /// <summary>The wrapped internal vector.</summary>
        readonly OblaLio.Geometry.Vector subject;

        private Vector(OblaLio.Geometry.Vector subject)
        {
            this.subject = subject;
        }

        internal static Vector Wrap(OblaLio.Geometry.Vector subject)
        {
            return new Vector(subject);
        }

        internal static OblaLio.Geometry.Vector Unwrap(string argName, Vector wrapper)
        {
            return wrapper.subject;
        }

        internal static System.Collections.Generic.ICollection<OblaLio.Geometry.Vector> Unwrap(string argName, System.Collections.Generic.ICollection<Vector> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray(
                wrappers,
                wrapper => Unwrap(argName, wrapper));
        }

        /// <summary>Creates a vector with the designated X, Y and Z values.</summary>
        public static Vector Create(double x, double y, double z)
        {
            return Wrap(new OblaLio.Geometry.Vector(x, y, z));
        }

        /// <summary>The X value of this vector.</summary>
        public double X
        {
            get { return subject.X; }
        }

        /// <summary>The Y value of this vector.</summary>
        public double Y
        {
            get { return subject.Y; }
        }

        /// <summary>The Z value of this vector.</summary>
        public double Z
        {
            get { return subject.Z; }
        }

        /// <summary>The length of this vector.</summary>
        public double Magnitude
        {
            get { return subject.Magnitude; }
        }

        /// <summary>The vector scaled by a factor.</summary>
        /// <summary>The zero vector.</summary>
        public static readonly Vector Zero = Create(0, 0, 0);

        /// <summary>The direction of this vector.</summary>
        public Direction Direction
        {
            get { return Direction.Wrap(subject.Direction); }
        }

        /// <summary>Returns the component of this vector along dir, as a vector parallel to dir.</summary>
        public Vector Project(Direction dir)
        {
            return Wrap(subject.GetComponent(Direction.Unwrap("dir", dir)));
        }

        /// <summary>The dot product of two vectors.</summary>
        public static double Dot(Vector vecA, Vector vecB)
        {
            return OblaLio.Geometry.Vector.Dot(Unwrap("vecA", vecA), Unwrap("vecB", vecB));
        }

        /// <summary>The cross product of two vectors.</summary>
        public static Vector Cross(Vector vecA, Vector vecB)
        {
            return Wrap(OblaLio.Geometry.Vector.Cross(Unwrap("vecA", vecA), Unwrap("vecB", vecB)));
        }

        /// <summary>The sum of two vectors.</summary>
        public static Vector operator +(Vector vecA, Vector vecB)
        {
            return Wrap(vecA.subject + vecB.subject);
        }

        public static Vector operator -(Vector vecA, Vector vecB)
        {
            return Wrap(vecA.subject - vecB.subject);
        }

        public static Vector operator *(Vector vec, double scale)
        {
            return Wrap(vec.subject * scale);
        }

        /// <summary>The vector scaled by a factor.</summary>
        public static Vector operator *(double scale, Vector vec)
        {
            return Wrap(scale * vec.subject);
        }
    }
}
