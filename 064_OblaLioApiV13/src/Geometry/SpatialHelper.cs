using OblaLio.Geometry;

namespace OblaLio.Api.V13.Geometry
{
    /// <summary>
    /// Shared helpers that convert between wrapper points and engine points around ISpatial
    /// queries.
    /// </summary>
    internal static class SpatialHelper
    {
        public static Point ProjectPoint(OblaLio.Geometry.ISpatial spatial, Point point)
        {
            return Point.Wrap(spatial.ProjectPoint(Point.Unwrap("point", point)));
        }

        /// <summary>
        /// Point.Unwrap reports a bad argument under the name "point".
        /// </summary>
        public static bool ContainsPoint(OblaLio.Geometry.ISpatial spatial, Point point)
        {
            return spatial.ContainsPoint(Point.Unwrap("point", point));
        }
    }
}
