using System;
using System.Diagnostics;
using OblaLio.Geometry;

namespace OblaLio.Api.V13.Geometry
{
    /// <summary>Represents a point in the parameter space of a surface.</summary>
    [Serializable]
    [DebuggerDisplay("({U}, {V})")]
    public struct PointUV
    {
        private readonly double u;
        private readonly double v;

        private PointUV(double u, double v)
        {
            this.u = u;
            this.v = v;
        }

        internal static PointUV Wrap(ParamUV subject)
        {
            return new PointUV(subject.U, subject.V);
        }

        internal static ParamUV Unwrap(string argName, PointUV wrapper)
        {
            return new ParamUV(wrapper.U, wrapper.V);
        }

        /// <summary>Creates a parameter point from its U and V values.</summary>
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
