using System;

namespace OblaLio.Api.V13.Geometry
{
    /// <summary>Represents a vector in three dimensions.</summary>
    /// <remarks>Use the Wrap and Unwrap methods to convert between OblaLio.Api.V13.Geometry.Vector and OblaLio.Geometry.Vector(internal).</remarks>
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
            // Returns the wrapped vector as is. argName is not read here.
            return wrapper.subject;
        }

        /// <summary>Creates a vector from its components.</summary>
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

        /// <summary>The vector divided by a scalar.</summary>
        public static Vector operator /(Vector vec, double divisor)
        {
            return Wrap(vec.subject / divisor);
        }
    }
}
