using System;

namespace OblaLio.Api.V17.Geometry
{
    /// <summary>Represents a vector in a surface's parameter plane (U, V), as V19's.</summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("({U}, {V})")]
    public struct VectorUV
    {
        readonly double u;
        readonly double v;

        private VectorUV(double u, double v)
        {
            this.u = u;
            this.v = v;
        }

        /// <summary>Creates a vector from its coordinates, as given.</summary>
        public static VectorUV Create(double u, double v)
        {
            return new VectorUV(u, v);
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
