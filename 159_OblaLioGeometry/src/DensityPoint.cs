using System;
using System.ComponentModel;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A position with the lattice density parameter that applies there.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(DensityPointConverter))]
    public struct DensityPoint
    {
        readonly double x;
        readonly double y;
        readonly double z;
        readonly double densityParam;

        public DensityPoint(double x, double y, double z, double densityParam)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.densityParam = densityParam;
        }

        public DensityPoint(Point3D point, double densityParam)
            : this(point.X, point.Y, point.Z, densityParam)
        {
        }

        public double X
        {
            get { return x; }
        }

        public double Y
        {
            get { return y; }
        }

        public double Z
        {
            get { return z; }
        }

        public double DensityParam
        {
            get { return densityParam; }
        }

        public Point3D Point
        {
            get { return new Point3D(x, y, z); }
        }
    }
}
