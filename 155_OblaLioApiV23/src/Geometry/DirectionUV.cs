using System;
using System.Diagnostics;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// A normalized 2D direction.
    /// Use for relative directions and bases. For real positions, see <see cref="T:OblaLio.Api.V23.Geometry.ParameterUV" />.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("({U}, {V})")]
    public struct DirectionUV
    {
        /// <summary>
        /// The direction along the <see cref="P:OblaLio.Api.V23.Geometry.DirectionUV.U" /> coordinate.
        /// </summary>
        public static readonly DirectionUV DirU = new DirectionUV(1d, 0.0d);
        /// <summary>
        /// The direction along the <see cref="P:OblaLio.Api.V23.Geometry.DirectionUV.V" /> coordinate.
        /// </summary>
        public static readonly DirectionUV DirV = new DirectionUV(0.0d, 1d);
        /// <summary>
        /// A zero length direction.
        /// </summary>
        public static readonly DirectionUV Zero = new DirectionUV(0.0d, 0.0d);
        private readonly double u;
        private readonly double v;

        /// <summary>
        /// Every instance is normalized here, so U and V always hold a unit direction or exactly
        /// zero. For example (3, 4) becomes (0.6, 0.8).
        /// </summary>
        private DirectionUV(double u, double v)
        {
            double hypotenuse = Math.Sqrt(u * u + v * v);
            // Lengths within accuracy of zero collapse to the exact zero direction instead of
            // dividing by a tiny hypotenuse, so IsZero can test with plain equality.
            if (Accuracy.LengthIsPositive(hypotenuse))
            {
                this.u = u / hypotenuse;
                this.v = v / hypotenuse;
            }
            else
            {
                this.u = 0.0d;
                this.v = 0.0d;
            }
        }

        /// <summary>
        /// Renormalizes on the way in, so a slightly off-unit internal value still yields a unit
        /// direction.
        /// </summary>
        internal static DirectionUV Wrap(OblaLio.Geometry.DirectionUV subject)
        {
            return new DirectionUV(subject.U, subject.V);
        }

        /// <summary>
        /// argName is not used; a struct cannot be null, so nothing needs checking.
        /// </summary>
        internal static OblaLio.Geometry.DirectionUV Unwrap(string argName, DirectionUV wrapper)
        {
            return new OblaLio.Geometry.DirectionUV(wrapper.U, wrapper.V);
        }

        /// <summary>
        /// Always creates a normalized direction.
        /// To ensure accuracy, it is usually better to call the default constructor.
        /// </summary>
        /// <param name="u">The <see cref="P:OblaLio.Api.V23.Geometry.DirectionUV.U" /> coordinate</param><param name="v">The <see cref="P:OblaLio.Api.V23.Geometry.DirectionUV.V" /> coordinate</param>
        public static DirectionUV Create(double u, double v)
        {
            return new DirectionUV(u, v);
        }

        /// <summary>
        /// The <see cref="P:OblaLio.Api.V23.Geometry.DirectionUV.U" /> coordinate.
        /// </summary>
        public double U
        {
            get
            {
                return this.u;
            }
        }

        /// <summary>
        /// The <see cref="P:OblaLio.Api.V23.Geometry.DirectionUV.V" /> coordinate.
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
        /// Index 0 will return <see cref="P:OblaLio.Api.V23.Geometry.DirectionUV.U" />. Index 1 will return <see cref="P:OblaLio.Api.V23.Geometry.DirectionUV.V" />.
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
        /// Whether the direction is zero.
        /// </summary>
        public bool IsZero
        {
            get
            {
                // Exact comparison is enough because the constructor writes literal zeros for any
                // near-zero input.
                if (this.u == 0.0)
                    return this.v == 0.0;
                return false;
            }
        }

        /// <summary>
        /// Convert to a unit vector (which will be equal in this case).
        /// This conversion is always safe.
        /// </summary>
        public VectorUV UnitVector
        {
            get
            {
                return VectorUV.Create(this.u, this.v);
            }
        }

        /// <summary>
        /// Returns the specified <see cref="T:OblaLio.Api.V23.Geometry.DirectionUV" />.
        /// </summary>
        public static DirectionUV operator +(DirectionUV dir)
        {
            return dir;
        }

        /// <summary>
        /// Reverses the specified <see cref="T:OblaLio.Api.V23.Geometry.DirectionUV" />.
        /// </summary>
        public static DirectionUV operator -(DirectionUV dir)
        {
            // Goes through the normalizing constructor, so the zero direction stays zero.
            return new DirectionUV(-dir.U, -dir.V);
        }

        /// <summary>
        /// Converts a direction to a vector of the specified magnitude.
        /// </summary>
        public static VectorUV operator *(DirectionUV dir, double scale)
        {
            // The result has magnitude |scale| because the direction is unit length; a zero
            // direction gives a zero vector for any scale.
            return VectorUV.Create(dir.U * scale, dir.V * scale);
        }

        /// <summary>
        /// Converts a direction to a vector of the specified magnitude.
        /// </summary>
        public static VectorUV operator *(double scale, DirectionUV dir)
        {
            return dir * scale;
        }
    }
}
