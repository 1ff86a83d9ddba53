using System;

namespace OblaLio.Api.V22.Geometry
{
    /// <summary>
    /// A transformation matrix, as V23's (wrapping it), with the members the V22 callers use.
    /// </summary>
    [Serializable]
    public struct Matrix
    {
        internal readonly V23.Geometry.Matrix Inner;

        internal Matrix(V23.Geometry.Matrix inner)
        {
            Inner = inner;
        }

        /// <summary>
        /// The transformation that changes nothing.
        /// </summary>
        public static readonly Matrix Identity = new Matrix(V23.Geometry.Matrix.Identity);

        public static Matrix CreateTranslation(Vector translation)
        {
            return new Matrix(V23.Geometry.Matrix.CreateTranslation(translation.Inner));
        }

        /// <summary>
        /// The rotation by angle (radians) about the axis.
        /// </summary>
        public static Matrix CreateRotation(Line axis, double angle)
        {
            if (axis == null)
                throw new ArgumentNullException("axis");
            return new Matrix(V23.Geometry.Matrix.CreateRotation(axis.Inner, angle));
        }
    }
}
