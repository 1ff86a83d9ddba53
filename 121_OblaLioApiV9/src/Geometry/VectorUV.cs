using System;
using System.Diagnostics;
using OblaLio.Geometry;

namespace OblaLio.Api.V9.Geometry
{
    /// <summary>A 2D direction and length in the parameter space of a surface or on a sheet.</summary>
    [Serializable]
    [DebuggerDisplay("({U}, {V})")]
    public struct VectorUV
    {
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

        internal static OblaLio.Geometry.VectorUV Unwrap(string argName, VectorUV wrapper)
        {
            return new OblaLio.Geometry.VectorUV(wrapper.U, wrapper.V);
        }

        /// <summary>Creates a vector from its U and V components.</summary>
        public static VectorUV Create(double u, double v)
        {
            return new VectorUV(u, v);
        }

        /// <summary>The U component.</summary>
        public double U
        {
            get { return u; }
        }

        /// <summary>The V component.</summary>
        public double V
        {
            get { return v; }
        }
    }
}
