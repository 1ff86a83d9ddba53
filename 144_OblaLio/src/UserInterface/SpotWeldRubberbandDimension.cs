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

        /// <summary>
        /// The level of each dimension of a weld, by which it multiplies the pixel line offset so that the
        /// dimensions do not lie on each other: the start, end and edge offsets each measure a span of their
        /// own and take the first level; the increment lies along the weld line beside the start offset and
        /// takes the second; the search range the third.
        /// </summary>
        public static void GetSpotWeldGeomOffsets(ISpotWeldGeometry geometry, out int startOffset, out int endOffset, out int searchRange, out int edgeOffset, out int increment)
        {
            startOffset = 1;
            endOffset = 1;
            edgeOffset = 1;
            increment = 2;
            searchRange = 3;
        }
    }
}
