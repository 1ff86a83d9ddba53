using System;
using System.Diagnostics;
using OblaLio.Geometry;

namespace OblaLio.Api.V9.Geometry
{
    /// <summary>A normalized 2D direction in the parameter space of a surface.</summary>
    [Serializable]
    [DebuggerDisplay("({U}, {V})")]
    public struct DirectionUV
    {
        /// <summary>The direction along U.</summary>
        public static readonly DirectionUV DirU = new DirectionUV(1d, 0d);
        /// <summary>The direction along V.</summary>
        public static readonly DirectionUV DirV = new DirectionUV(0d, 1d);

        private readonly double u;
        private readonly double v;

        /// <summary>Normalizes; a length within accuracy of zero gives the zero direction.</summary>
        private DirectionUV(double u, double v)
        {
            double hypotenuse = System.Math.Sqrt(u * u + v * v);
            if (OblaLio.Geometry.Accuracy.LengthIsPositive(hypotenuse))
            {
                this.u = u / hypotenuse;
                this.v = v / hypotenuse;
            }
            else
            {
                this.u = 0d;
                this.v = 0d;
            }
        }

        internal static DirectionUV Wrap(OblaLio.Geometry.DirectionUV subject)
        {
            return new DirectionUV(subject.U, subject.V);
        }

        internal static OblaLio.Geometry.DirectionUV Unwrap(string argName, DirectionUV wrapper)
        {
            return new OblaLio.Geometry.DirectionUV(wrapper.U, wrapper.V);
        }

        /// <summary>Creates a normalized direction.</summary>
        public static DirectionUV Create(double u, double v)
        {
            return new DirectionUV(u, v);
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
