using System;
using System.Diagnostics;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// Immutable 2D parameter point. The difference of two points is a VectorUV, and a point plus a
    /// vector is a point.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("({U}, {V})")]
    public struct PointUV
    {
        private readonly double u;
        private readonly double v;
        public static readonly PointUV Origin = new PointUV(0.0, 0.0);

        public PointUV(double u, double v)
        {
            this.u = u;
            this.v = v;
        }

        /// <summary>
        /// Converts by copying the U and V values, so no engine object is shared.
        /// </summary>
        internal static PointUV Wrap(ParamUV subject)
        {
            return new PointUV(subject.U, subject.V);
        }

        /// <summary>
        /// argName is unused because a value type cannot be null, so there is nothing to report.
        /// </summary>
        internal static ParamUV Unwrap(string argName, PointUV wrapper)
        {
            return new ParamUV(wrapper.U, wrapper.V);
        }

        public static PointUV Create(double u, double v)
        {
            return new PointUV(u, v);
        }

        public double U
        {
            get
            {
                return this.u;
            }
        }

        public double V
        {
            get
            {
                return this.v;
            }
        }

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
                        // Only 0 (U) and 1 (V) are valid indexes.
                        throw new IndexOutOfRangeException("Index should be 0 or 1.");
                }
            }
        }

        public static VectorUV operator -(PointUV pointA, PointUV pointB)
        {
            return VectorUV.Create(pointA.U - pointB.U, pointA.V - pointB.V);
        }

        public static PointUV operator +(PointUV point, VectorUV vec)
        {
            return PointUV.Create(point.U + vec.U, point.V + vec.V);
        }

        public static PointUV operator -(PointUV point, VectorUV vec)
        {
            return PointUV.Create(point.U - vec.U, point.V - vec.V);
        }

        /// <summary>
        /// Scales about the parameter origin, e.g. (2, 3) * 0.5 gives (1, 1.5).
        /// </summary>
        public static PointUV operator *(PointUV point, double scale)
        {
            return PointUV.Create(point.U * scale, point.V * scale);
        }

        public static PointUV operator *(double scale, PointUV point)
        {
            return point * scale;
        }

        public override string ToString()
        {
            return string.Format("PointUV: ({0}, {1})", (object) this.U, (object) this.V);
        }
    }
}
