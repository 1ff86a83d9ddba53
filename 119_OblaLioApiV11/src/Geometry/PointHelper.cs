/*
 * Converts between Point and PointUV: To2D drops Z, and To3D places the point at Z zero.
 */
namespace OblaLio.Api.V11.Geometry
{
    internal static class PointHelper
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
