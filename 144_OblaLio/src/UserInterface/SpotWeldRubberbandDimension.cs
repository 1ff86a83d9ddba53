using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The plane a spot weld (or beam) dimension is drawn in: through the dimension's start point,
    /// holding the measured span from start to end and the direction the dimension is offset to.
    /// </summary>
    internal static class SpotWeldRubberbandDimension
    {
        public static IPlane GetPlane(IInteractionWindow window, Point3D start, Point3D end, Direction direction, bool force)
        {
            return GetPlane(window == null ? null : window.RootContext, start, end, direction, force);
        }

        /// <summary>
        /// X runs from start to end (along the offset direction when the two meet) and Y toward
        /// the offset direction. force asks for the plane to be worked out again; it is worked out
        /// from the points on every call.
        /// </summary>
        public static IPlane GetPlane(IInteractionContext context, Point3D start, Point3D end, Direction direction, bool force)
        {
            Vector span = end - start;
            Direction dirX = span.IsZero ? direction : span.Direction;
            Vector normal = Vector.Cross(dirX, direction);
            if (normal.IsZero)
            {
                // The span runs along the offset direction: any plane holding that line.
                return new Plane(start, dirX, dirX.ArbitraryPerpendicular);
            }
            Direction dirY = Vector.Cross(normal.Direction, dirX).Direction;
            return new Plane(start, dirX, dirY);
        }
    }
}
