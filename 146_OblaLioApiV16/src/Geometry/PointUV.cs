using System;

namespace OblaLio.Api.V16.Geometry
{
    /// <summary>Represents a point in a surface's parameter plane (U, V), as V17's.</summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("({U}, {V})")]
    public struct PointUV
    {
        readonly double u;
        readonly double v;

        private PointUV(double u, double v)
        {
            this.u = u;
            this.v = v;
        }

        /// <summary>Creates a point from its parameters.</summary>
        public static PointUV Create(double u, double v)
        {
            return new PointUV(u, v);
        }

        /// <summary>The U parameter.</summary>
        public double U
        {
            get { return u; }
        }

        /// <summary>The V parameter.</summary>
        public double V
        {
            get { return v; }
        }
    }
}
