using System;
using System.Diagnostics;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// A 2D direction and length.
    /// Use for relative vectors. For real positions, see <see cref="T:OblaLio.Api.V23.Geometry.ParameterUV" />.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("({U}, {V}), Magnitude = {Magnitude}")]
    public struct VectorUV
    {
        /// <summary>
        /// A zero length vector.
        /// </summary>
        public static readonly VectorUV Zero = new VectorUV(0.0d, 0.0d);
        /// <summary>
        /// Unlike DirectionUV, components are stored as given, with no normalization.
        /// </summary>
        private readonly double u;
        private readonly double v;

        private VectorUV(double u, double v)
        {
            this.u = u;
            this.v = v;
        }

        internal static VectorUV Wrap(OblaLio.Geometry.VectorUV subject)
        {
            return new VectorUV(subject.U, subject.V);
        }

        /// <summary>
        /// argName is not used; a struct cannot be null.
        /// </summary>
        internal static OblaLio.Geometry.VectorUV Unwrap(string argName, VectorUV wrapper)
        {
            return new OblaLio.Geometry.VectorUV(wrapper.U, wrapper.V);
        }

        /// <summary>
        /// Creates a new vector instance.
        /// </summary>
        /// <param name="u">The <see cref="P:OblaLio.Api.V23.Geometry.VectorUV.U" /> coordinate</param><param name="v">The <see cref="P:OblaLio.Api.V23.Geometry.VectorUV.V" /> coordinate</param>
        public static VectorUV Create(double u, double v)
        {
            return new VectorUV(u, v);
        }

        /// <summary>
        /// The <see cref="P:OblaLio.Api.V23.Geometry.VectorUV.U" /> coordinate.
        /// </summary>
        public double U
        {
            get
            {
                return this.u;
            }
        }

        /// <summary>
        /// The <see cref="P:OblaLio.Api.V23.Geometry.VectorUV.V" /> coordinate.
        /// </summary>
        public double V
        {
            get
            {
                return this.v;
            }
        }

        /// <summary>
        /// Returns the specified coordinate.
        /// Index 0 will return <see cref="P:OblaLio.Api.V23.Geometry.VectorUV.U" />. Index 1 will return <see cref="P:OblaLio.Api.V23.Geometry.VectorUV.V" />.
        /// </summary>
        /// <param name="i">The requested coordinate (0 or 1)</param>
        public double this[int i]
        {
            get
            {
                switch (i)
                {
                    case 0:
                        return this.u;
                    case 1:
                        return this.v;
                    default:
                        throw new IndexOutOfRangeException("Index should be 0 or 1.");
                }
            }
        }

        /// <summary>
        /// Converts the vector to a direction.
        /// </summary>
        public DirectionUV Direction
        {
            get
            {
                // A vector within accuracy of zero length gives DirectionUV.Zero.
                return DirectionUV.Create(this.u, this.v);
            }
        }

        /// <summary>
        /// Length of the vector.
        /// </summary>
        public double Magnitude
        {
            get
            {
                // For example, (3, 4) has magnitude 5.
                return Math.Sqrt(this.u * this.u + this.v * this.v);
            }
        }

        /// <summary>
        /// Returns the specified <see cref="T:OblaLio.Api.V23.Geometry.VectorUV" />.
        /// </summary>
        public static VectorUV operator +(VectorUV vec)
        {
            return vec;
        }

        /// <summary>
        /// Reverses the specified <see cref="T:OblaLio.Api.V23.Geometry.VectorUV" />.
        /// </summary>
        public static VectorUV operator -(VectorUV vec)
        {
            return new VectorUV(-vec.U, -vec.V);
        }

        /// <summary>
        /// The sum of two vectors.
        /// </summary>
        public static VectorUV operator +(VectorUV vecA, VectorUV vecB)
        {
            return new VectorUV(vecA.U + vecB.U, vecA.V + vecB.V);
        }

        /// <summary>
        /// Vector pointing from the end of <paramref name="vecB" /> to the end of <paramref name="vecA" />, assuming that their starting point is the same.
        /// </summary>
        public static VectorUV operator -(VectorUV vecA, VectorUV vecB)
        {
            return new VectorUV(vecA.U - vecB.U, vecA.V - vecB.V);
        }

        /// <summary>
        /// Scales a vector by a value.
        /// Use this to reduce the magnitude of a vector to 75%, for example, vec * 0.75.
        /// </summary>
        public static VectorUV operator *(VectorUV vec, double scale)
        {
            return new VectorUV(vec.U * scale, vec.V * scale);
        }

        /// <summary>
        /// Scales a vector by a value.
        /// Use this to reduce the magnitude of a vector to 75%, for example, vec * 0.75.
        /// </summary>
        public static VectorUV operator *(double scale, VectorUV vec)
        {
            return vec * scale;
        }

        /// <summary>
        /// Scales a vector by a value.
        /// Use this to reduce the magnitude of a vector to 75%, for example, vec * 0.75.
        /// </summary>
        public static VectorUV operator /(VectorUV vec, double divisor)
        {
            // A divisor of zero gives infinities or NaN under IEEE rules; nothing throws.
            return new VectorUV(vec.U / divisor, vec.V / divisor);
        }
    }
}
