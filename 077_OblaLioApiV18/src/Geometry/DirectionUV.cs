using System;
using System.Diagnostics;
using OblaLio.Geometry;

namespace OblaLio.Api.V18.Geometry
{
    /// <summary>
    /// A normalized 2D direction.
    /// Use for relative directions and bases. For real positions, see <see cref="T:OblaLio.Api.V18.Geometry.ParameterUV" />.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("({U}, {V})")]
    public struct DirectionUV
    {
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
        /// Always creates a normalized direction.
        /// To ensure accuracy, it is usually better to call the default constructor.
        /// </summary>
        /// <param name="u">The <see cref="P:OblaLio.Api.V18.Geometry.DirectionUV.U" /> coordinate</param><param name="v">The <see cref="P:OblaLio.Api.V18.Geometry.DirectionUV.V" /> coordinate</param>
        public static DirectionUV Create(double u, double v)
        {
            return new DirectionUV(u, v);
        }

        /// <summary>
        /// The <see cref="P:OblaLio.Api.V18.Geometry.DirectionUV.U" /> coordinate.
        /// </summary>
        public double U
        {
            get
            {
                return this.u;
            }
        }

        /// <summary>
        /// The <see cref="P:OblaLio.Api.V18.Geometry.DirectionUV.V" /> coordinate.
        /// </summary>
        public double V
        {
            get
            {
                return this.v;
            }
        }

    }
}
