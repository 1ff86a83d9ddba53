/*
 * Wraps an internal geometry vector in a serializable value type for the public V19 API. Every
 * member unwraps its operands, uses the internal vector's arithmetic and wraps the result.
 * Collections convert element by element through Wrap and Unwrap. Unlike Matrix, unwrapping
 * returns the stored subject as it is, with no substitute for a default value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using OblaLio.Collections;
using OblaLio.Geometry;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19.Geometry
{
    [DebuggerDisplay("({X}, {Y}, {Z}), Magnitude = {Magnitude}")]
    [ScriptIntellisenseUsage(UsageFilter.NotInLicensedApi)]
    [Serializable]
    public struct Vector : IEquatable<Vector>
    {
        /// <summary>
        /// Holds the internal vector; a default Vector, such as Zero, keeps this field at its
        /// default value.
        /// </summary>
        private readonly global::OblaLio.Geometry.Vector subject;

        public static readonly Vector Zero;

        private Vector(global::OblaLio.Geometry.Vector subject)
        {
            this.subject = subject;
        }

        private global::OblaLio.Geometry.Vector Subject { get { return Unwrap("this", this); } }

        internal static Vector Wrap(global::OblaLio.Geometry.Vector subject) { return new Vector(subject); }

        internal static ICollection<Vector> Wrap(ICollection<global::OblaLio.Geometry.Vector> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<Vector> Wrap(IList<global::OblaLio.Geometry.Vector> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        /// <summary>
        /// argName is unused; the subject is returned unchanged.
        /// </summary>
        internal static global::OblaLio.Geometry.Vector Unwrap(string argName, Vector wrapper) { return wrapper.subject; }

        internal static ICollection<global::OblaLio.Geometry.Vector> Unwrap(string argName, ICollection<Vector> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<global::OblaLio.Geometry.Vector> Unwrap(string argName, IList<Vector> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        #region equality

        public static bool operator ==(Vector a, Vector b)
        {
            return a.Subject == b.Subject;
        }

        public static bool operator !=(Vector a, Vector b)
        {
            return !(a == b);
        }

        public bool Equals(Vector other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is Vector && this == (Vector) obj;
        }

        public override int GetHashCode()
        {
            // The hash comes from the internal vector, which keeps it consistent with equality,
            // since equality also compares the internal vectors.
            return Subject.GetHashCode();
        }

        #endregion

        /// <summary>
        /// Builds a new internal vector from the three components and wraps it.
        /// </summary>
        public static Vector Create(double x, double y, double z) => Wrap(new global::OblaLio.Geometry.Vector(x, y, z));

        public double X { get { return Subject.X; } }
        public double Y { get { return Subject.Y; } }
        public double Z { get { return Subject.Z; } }

        public double this[int index] { get { return Subject[index]; } }
        public Direction Direction { get { return Direction.Wrap(Subject.Direction); } }
        public double Magnitude { get { return Subject.Magnitude; } }

        /// <summary>
        /// Returns the component of the vector along dir, as computed by the internal GetComponent,
        /// wrapped again as a Vector.
        /// </summary>
        public Vector Project(Direction dir)
        {
            return Wrap(Subject.GetComponent(Direction.Unwrap("dir", dir)));
        }

        public static Vector operator +(Vector vec)
        {
            // Unary plus returns its operand unchanged.
            return vec;
        }

        public static Vector operator -(Vector vec)
        {
            return Wrap(-Unwrap("vec", vec));
        }

        public static Vector operator +(Vector vecA, Vector vecB)
        {
            return Wrap(Unwrap("vecA", vecA) + Unwrap("vecB", vecB));
        }

        public static Vector operator -(Vector vecA, Vector vecB)
        {
            return Wrap(Unwrap("vecA", vecA) - Unwrap("vecB", vecB));
        }

        public static Vector operator *(Vector vec, double scale)
        {
            return Wrap(Unwrap("vec", vec) * scale);
        }

        public static Vector operator *(double scale, Vector vec)
        {
            return Wrap(scale * Unwrap("vec", vec));
        }

        public static Vector operator /(Vector vec, double divisor)
        {
            // Division is done as multiplication by the reciprocal, so dividing by 4 multiplies
            // each component by 0.25; a divisor of zero gives an infinite reciprocal under double
            // arithmetic.
            return vec * (1/divisor);
        }

        public static double Dot(Vector vecA, Vector vecB)
        {
            return global::OblaLio.Geometry.Vector.Dot(Unwrap("vecA", vecA), Unwrap("vecB", vecB));
        }

        public static Vector Cross(Vector vecA, Vector vecB)
        {
            return Wrap(global::OblaLio.Geometry.Vector.Cross(Unwrap("vecA", vecA), Unwrap("vecB", vecB)));
        }

        public override string ToString()
        {
            // string.Format with no provider uses the current culture, so a vector (1, 2, 3) reads
            // "Vector: (1, 2, 3)" and decimal separators follow that culture.
            return string.Format("Vector: ({0}, {1}, {2})", X, Y, Z);
        }
    }
}
