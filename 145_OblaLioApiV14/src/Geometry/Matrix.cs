using System;

namespace OblaLio.Api.V14.Geometry
{
    /// <summary>
    /// A transformation (as V17's): it wraps the program's matrix; the default value is the
    /// identity.
    /// </summary>
    [Serializable]
    public struct Matrix
    {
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

        /// <summary>
        /// The inverse transformation.
        /// </summary>
        public Matrix Inverse
        {
            get { return Wrap(Unwrap("this", this).Inverse); }
        }

        /// <summary>
        /// The point transformed by the matrix.
        /// </summary>
        public static Point operator *(Matrix trans, Point point)
        {
            return Point.Wrap(Unwrap("trans", trans) * Point.Unwrap("point", point));
        }
    }
}
