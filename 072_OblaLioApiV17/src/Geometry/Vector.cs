using System;

namespace OblaLio.Api.V17.Geometry
{
    /// <summary>Represents a vector in three dimensions.</summary>
    /// <remarks>Use the Wrap and Unwrap methods to convert between OblaLio.Api.V17.Geometry.Vector and OblaLio.Geometry.Vector(internal).</remarks>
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

        /// <summary>The vector scaled by a factor.</summary>
        public static Vector operator *(Vector vec, double scale)
        {
            return Wrap(vec.subject * scale);
        }

        /// <summary>The vector scaled by a factor.</summary>
        public static Vector operator *(double scale, Vector vec)
        {
            return Wrap(scale * vec.subject);
        }

        /// <summary>The dot product of the two vectors.</summary>
        public static double Dot(Vector vectorA, Vector vectorB)
        {
            return OblaLio.Geometry.Vector.Dot(Unwrap("vectorA", vectorA), Unwrap("vectorB", vectorB));
        }
    }
}
