using System;

namespace OblaLio.Api.V16.Geometry
{
    /// <summary>Represents a transformation matrix.</summary>
    /// <remarks>Use the Wrap and Unwrap methods to convert between OblaLio.Api.V16.Geometry.Matrix and OblaLio.Geometry.Matrix(internal).</remarks>
    [Serializable]
    public struct Matrix
    {
        /// <summary>The identity matrix (default(Matrix) unwraps to the kernel identity).</summary>
        public static readonly Matrix Identity;

        /// <summary>The wrapped internal matrix; null for Identity and default(Matrix).</summary>
        readonly OblaLio.Geometry.Matrix subject;

        private Matrix(OblaLio.Geometry.Matrix subject)
        {
            this.subject = subject;
        }

        internal static Matrix Wrap(OblaLio.Geometry.Matrix subject)
        {
            return new Matrix(subject);
        }

        internal static OblaLio.Geometry.Matrix Unwrap(string argName, Matrix wrapper)
        {
            return wrapper.subject ?? OblaLio.Geometry.Matrix.Identity;
        }

        /// <summary>A translation by the given vector.</summary>
        public static Matrix CreateTranslation(Vector translation)
        {
            return Wrap(OblaLio.Geometry.Matrix.CreateTranslation(Vector.Unwrap("translation", translation)));
        }

        /// <summary>A rotation by angle (radians) about the given axis.</summary>
        public static Matrix CreateRotation(Line axis, double angle)
        {
            return Wrap(OblaLio.Geometry.Matrix.CreateRotationAboutAxis(Line.Unwrap("axis", axis), angle));
        }

        /// <summary>The product: matrixB applied first, then matrixA.</summary>
        public static Matrix operator *(Matrix matrixA, Matrix matrixB)
        {
            return Wrap(Unwrap("matrixA", matrixA) * Unwrap("matrixB", matrixB));
        }
    }
}
