using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A unit direction in a surface's parameter plane; a pair shorter than
    /// <see cref="Accuracy.LengthAccuracy"/> gives the zero direction.
    /// </summary>
    [Serializable]
    public struct DirectionUV
    {
        readonly double u;
        readonly double v;

        public DirectionUV(double u, double v)
        {
            double length = Math.Sqrt(u * u + v * v);
            if (Accuracy.LengthIsPositive(length))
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

        public double U
        {
            get { return u; }
        }

        public double V
        {
            get { return v; }
        }
    }
}
