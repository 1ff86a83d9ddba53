using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    static class PointHelper
    {
        /// <summary>
        /// Drops Z with no projection, so it is meaningful only for points already in a plane
        /// frame.
        /// </summary>
        public static PointUV To2D(this Point point)
        {
            return PointUV.Create(point.X, point.Y);
        }

        /// <summary>The point of the XY plane at these UV coordinates (Z is 0).</summary>
        public static Point To3D(this PointUV point)
        {
            return Point.Create(point.U, point.V, 0);
        }
    }
}
