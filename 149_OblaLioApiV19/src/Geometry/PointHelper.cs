/*
 * Converts between 3D points and UV points by dropping Z or setting it to zero, with no plane
 * mapping applied here.
 */
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19.Geometry
{
    static class PointHelper
    {
        public static PointUV To2D(this Point point)
        {
            return PointUV.Create(point.X, point.Y);
        }

        public static Point To3D(this PointUV point)
        {
            return Point.Create(point.U, point.V, 0);
        }
    }
}
