using OblaLio.Geometry;

namespace OblaLio.Api.V23.Scripting
{
    /// <summary>
    /// Class containing the results of the <see cref="MeasureBodyExtremaCommandCapsule.MeasureBodyExtrema"/> method.  
    /// Contains the X, Y, Z coordinates of the point with maximum X, Y and Z for a body
    /// </summary>
    public class BodyExtremaInfo
    {
        /// <summary>
        /// The three values are stored as passed and are not checked.
        /// </summary>
        public readonly double X;

        public readonly double Y;

        public readonly double Z;

        internal BodyExtremaInfo(double x, double y, double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        /// <summary>
        /// Packs the three values into a point; the info argument must not be null.
        /// </summary>
        internal static Point3D GetExtremaAsPoint(BodyExtremaInfo info)
        {
            return new Point3D(info.X, info.Y, info.Z);
        }
    }
}
