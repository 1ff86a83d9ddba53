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
    }
}
