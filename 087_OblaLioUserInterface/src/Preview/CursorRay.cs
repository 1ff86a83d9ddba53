/*
 * Turns a screen cursor position into a model-space ray for a scene. It also records the
 * model-space direction of one pixel to the right, and the scene's pixel size and hit radius. The
 * constructor first makes the scene's box and matrices current, then unprojects the cursor at
 * depths 0 and 1 to get the ray's origin and direction. Last, it builds two directions
 * perpendicular to the ray and to each other. The navigation handlers receive one of these objects
 * on each mouse event.
 */
using System.Drawing;

using OblaLio.Geometry;

namespace Preview
{
    public class CursorRay
    {
        public readonly Scene Scene;
        public readonly Point CursorPoint;
        public readonly ILine Ray;
        public readonly Direction Right;
        public readonly double PixelSize;
        public readonly double HitRadius;
        public readonly double HitRadiusSquared;

        private readonly double rayX;
        private readonly double rayY;
        private readonly Direction dirX;
        private readonly Direction dirY;

        public double PixelRadius
        {
            get { return 10; }
        }

        /// <summary>
        /// The ray through the cursor point of the scene, with the scene's pixel size at the
        /// origin and its hit radius on the ray.
        /// </summary>
        public CursorRay(Scene view, Point point)
        {
            view.EnsureSceneBoxAndMatrices();
            // UnprojectRay reads Scene.
            this.Scene = view;
            this.CursorPoint = point;

            Point3D origin;
            Direction dir;
            UnprojectRay(point.X, point.Y, out origin, out dir, out this.Right);
            Ray = new Line(origin, dir);
            PixelSize = view.GetPixelSizeAtOrigin();
            HitRadiusSquared = view.GetHitRadiusSquared(Ray);
            HitRadius = System.Math.Sqrt(HitRadiusSquared);
            Update(Ray, out rayX, out rayY, out dirX, out dirY);
        }

        /// <summary>
        /// Builds a frame across the ray. dirX is any direction normal to the ray, and dirY is the
        /// cross product of the ray direction and dirX, so all three are mutually perpendicular.
        /// rayX and rayY are the origin's coordinates along dirX and dirY.
        /// </summary>
        private static void Update(ILine ray, out double rayX, out double rayY, out Direction dirX, out Direction dirY)
        {
            dirX = ray.Direction.ArbitraryPerpendicular;
            dirY = Vector.Cross(ray.Direction, dirX).Direction;
            rayX = ray.Origin.GetProjection(dirX);
            rayY = ray.Origin.GetProjection(dirY);
        }

        private void UnprojectRay(double x, double y, out Point3D point, out Direction dir, out Direction right)
        {
            point = new Point3D(x, y, 0);
            Point3D test = new Point3D(x, y, 1);
            Scene.Unproject(ref point);
            Scene.Unproject(ref test);
            dir = (test - point).Direction;
            // When both depths unproject to the same point, their difference has no direction, so
            // the negated z axis of the inverse projection is used instead.
            if (dir.IsZero)
            {
                dir = -Scene.Projection.Inverse.DirZ;
            }

            // Right comes from the neighbouring pixel one step along screen x at depth 0, so it is
            // the model-space direction of screen right at the ray origin.
            Point3D test2 = new Point3D(x + 1, y, 0);
            Scene.Unproject(ref test2);
            right = (test2 - point).Direction;
        }
    }
}
