using System;

namespace OblaLio.Api.V18.Geometry
{
    /// <summary>Represents a transformation matrix.</summary>
    /// <remarks>Use the Wrap and Unwrap methods to convert between OblaLio.Api.V18.Geometry.Matrix and OblaLio.Geometry.Matrix(internal).</remarks>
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
    }
}
