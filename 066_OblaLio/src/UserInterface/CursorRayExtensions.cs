using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public static class CursorRayExtensions
    {
        /// <summary>
        /// Whether the ray passes within the hit radius of a sphere of the given radius about the
        /// center.
        /// </summary>
        public static bool IsSelectSphere(this ICursorRay cursorRay, Point3D center, double radius)
        {
            double hitDistance = radius + cursorRay.HitRadius;
            return PointHelper.SelectPoint(center, cursorRay.Ray, hitDistance * hitDistance);
        }

        /// <summary>
        /// Whether the ray passes within its hit radius of the polyline, as CursorRay.IsSelectPolyline.
        /// </summary>
        public static bool IsSelectPolyline(this ICursorRay cursorRay, IList<Point3D> polyline, out Point3D hitPoint)
        {
            return CursorRay.IsSelectPolyline(cursorRay, polyline, out hitPoint);
        }
    }
}
