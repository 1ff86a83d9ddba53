using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A difference of two surface parameter pairs.
    /// </summary>
    [Serializable]
    public struct VectorUV
    {
        public static readonly VectorUV Zero = new VectorUV(0, 0);

        readonly double u;
        readonly double v;

        public VectorUV(double u, double v)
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

        public static VectorUV operator *(VectorUV vector, double scale)
        {
            return new VectorUV(vector.u * scale, vector.v * scale);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1})", u, v);
        }
    }
}
