using System;

namespace OblaLio.Api.V20.Geometry
{
    /// <summary>
    /// Immutable wrapper around the program matrix (as V19's is written). default(Matrix), and
    /// therefore the never-assigned Identity field, holds a null subject, which unwraps to the
    /// identity.
    /// </summary>
    [Serializable]
    public struct Matrix : IEquatable<Matrix>
    {
        private readonly OblaLio.Geometry.Matrix subject;

        private Matrix(OblaLio.Geometry.Matrix subject)
        {
            this.subject = subject;
        }

        internal static Matrix Wrap(OblaLio.Geometry.Matrix subject) { return new Matrix(subject); }

        internal static OblaLio.Geometry.Matrix Unwrap(string argName, Matrix wrapper) { return wrapper.subject ?? OblaLio.Geometry.Matrix.Identity; }

        public static readonly Matrix Identity;

        public bool Equals(Matrix other)
        {
            return Unwrap("this", this) == Unwrap("other", other);
        }

        public override bool Equals(object obj)
        {
            return obj is Matrix && Equals((Matrix)obj);
        }

        public override int GetHashCode()
        {
            return Unwrap("this", this).GetHashCode();
        }
    }
}
