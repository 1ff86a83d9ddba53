using System;
using System.ComponentModel;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A position with the texture coordinates (U, V) that map an image onto it.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(Point3DTexturedConverter))]
    public struct Point3DTextured
    {
        readonly double x;
        readonly double y;
        readonly double z;
        readonly double u;
        readonly double v;

        public Point3DTextured(double x, double y, double z, double u, double v)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.u = u;
            this.v = v;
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

        public double U
        {
            get { return u; }
        }

        public double V
        {
            get { return v; }
        }

        public Point3D Point
        {
            get { return new Point3D(x, y, z); }
        }
    }
}
