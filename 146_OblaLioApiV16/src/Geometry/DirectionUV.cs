using System;

namespace OblaLio.Api.V16.Geometry
{
    /// <summary>Represents a unit direction in a surface's parameter plane (U, V), as V19's.</summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("({U}, {V})")]
    public struct DirectionUV
    {
        readonly double u;
        readonly double v;

        /// <summary>Normalizes (u, v); a pair shorter than the length accuracy gives the zero direction.</summary>
        private DirectionUV(double u, double v)
        {
            double length = Math.Sqrt(u * u + v * v);
            if (OblaLio.Geometry.Accuracy.LengthIsPositive(length))
            {
                this.u = u / length;
                this.v = v / length;
            }
            else
            {
                this.u = 0;
                this.v = 0;
            }
        }

        /// <summary>Creates a normalized direction.</summary>
        public static DirectionUV Create(double u, double v)
        {
            return new DirectionUV(u, v);
        }

        /// <summary>The U coordinate.</summary>
        public double U
        {
            get { return u; }
        }

        /// <summary>The V coordinate.</summary>
        public double V
        {
            get { return v; }
        }
    }
}
