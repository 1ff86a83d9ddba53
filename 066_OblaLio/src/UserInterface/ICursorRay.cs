/*
 * Declares what a cursor ray exposes: screen coordinates, a 3D line and point, a direction, pixel
 * and hit radii, box rejection tests, a point hit test, and a copy built from a matrix.
 */
namespace OblaLio.UserInterface
{
    public interface ICursorRay
    {
        double X { get; }
        double Y { get; }
        Geometry.ILine Ray { get; }
        Geometry.Point3D Point { get; }
        Geometry.Direction Right { get; }
        double PixelSize { get; }
        double PixelRadius { get; }
        double HitRadius { get; }
        double HitRadiusSquared { get; }
        System.Drawing.Point CursorPoint { get; }

        bool QuickReject(Geometry.Box box);
        /// <summary>
        /// Overload of the box rejection test that also returns a second result through the inside
        /// flag.
        /// </summary>
        bool QuickReject(Geometry.Box box, out bool inside);
        /// <summary>
        /// Whether the point lies within the hit radius of the ray.
        /// </summary>
        bool IsSelectPoint(Geometry.Point3D location);
        ICursorRay CreateTransformedCopy(Geometry.Matrix trans);
    }
}
