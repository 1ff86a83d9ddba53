/*
 * Converts a Point3D into a position-only vertex by copying its X, Y and Z coordinates.
 */
using DxWrapper;
using static DxWrapper.CustomVertex;
using OblaLio.Geometry;

namespace OblaLio.Display
{
    internal static class PositionHelper
    {
        public static PositionOnly ToPositionOnly(this Point3D point)
        {
            return new PositionOnly(point.X, point.Y, point.Z);
        }
    }
}
