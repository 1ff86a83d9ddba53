using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// The points of a line at parameters 0 and 1: its origin and one unit along its direction. Two
    /// lines with the same pair, in either order, lie on each other.
    /// </summary>
    public static class LineExtensions
    {
        public static Point3D StartPoint(this ILine line)
        {
            return line.Origin;
        }

        public static Point3D EndPoint(this ILine line)
        {
            return line.Origin + line.Direction.UnitVector;
        }
    }
}
