using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A parameter pair on a surface: U and V.
    /// </summary>
    [Serializable]
    public struct ParamUV
    {
        readonly double u;
        readonly double v;

        public ParamUV(double u, double v)
        {
            this.u = u;
            this.v = v;
        }

        public double U
        {
            get { return u; }
        }

        public double V
        {
            get { return v; }
        }

        /// <summary>
        /// U for 0, V for 1.
        /// </summary>
        public double this[int i]
        {
            get
            {
                if (i == 0)
                    return u;
                if (i == 1)
                    return v;
                throw new IndexOutOfRangeException("Parameter index should be 0 or 1");
            }
        }

        public static VectorUV operator -(ParamUV first, ParamUV second)
        {
            return new VectorUV(first.u - second.u, first.v - second.v);
        }

        public static ParamUV operator +(ParamUV param, VectorUV vector)
        {
            return new ParamUV(param.u + vector.U, param.v + vector.V);
        }

        /// <summary>
        /// Pairs are equal when both parameters agree within <see cref="Accuracy.DoubleAccuracy"/>.
        /// </summary>
        public static bool operator ==(ParamUV first, ParamUV second)
        {
            return Accuracy.EqualDoubles(first.u, second.u) && Accuracy.EqualDoubles(first.v, second.v);
        }

        public static bool operator !=(ParamUV first, ParamUV second)
        {
            return !(first == second);
        }

        public override bool Equals(object obj)
        {
            return obj is ParamUV && this == (ParamUV)obj;
        }

        public override int GetHashCode()
        {
            return u.GetHashCode() * 397 ^ v.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("({0}, {1})", u, v);
        }
    }
}
