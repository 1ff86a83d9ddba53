using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Class has structure defining cursor ray and other useful information needed by selection methods.
    /// </summary>
    public partial class CursorRay : ICursorRay
    {
        readonly GraphicsScene view;

        /// <summary>
        /// Cursor position in screen coordinates; CursorPoint rounds these to whole pixels.
        /// </summary>
        readonly double x;
        readonly double y;
        readonly Point3D rayScreenPoint;
        readonly ILine ray;
        readonly Direction right;
        readonly double pixelSize;
        readonly double hitRadius;
        /// <summary>
        /// Kept beside hitRadius so point tests can compare squared distances without a square
        /// root.
        /// </summary>
        readonly double hitRadiusSquared;

        /// <summary>
        /// Ray origin projected onto dirX and dirY: the ray's position in a plane perpendicular to
        /// it, used by QuickReject.
        /// </summary>
        readonly double rayX;
        readonly double rayY;
        readonly Direction dirX;
        readonly Direction dirY;

        /// <summary>
        /// The ray through the screen point (x, y) of the view. With ensureMatrices the view's
        /// scene box and matrices are brought up to date first.
        /// </summary>
        public CursorRay(GraphicsScene view, double x, double y, bool ensureMatrices)
        {
            if (ensureMatrices)
                view.EnsureSceneBoxAndMatrices();
            this.view = view;
            this.x = x;
            this.y = y;

            Point3D origin;
            Direction dir;
            UnprojectRay(x, y, out origin, out dir, out this.right);
            this.rayScreenPoint = origin;
            this.ray = new Line(origin, dir);
            this.pixelSize = view.GetPixelSizeAtOrigin();
            this.hitRadiusSquared = view.GetHitRadiusSquared(this.ray);
            this.hitRadius = Math.Sqrt(this.hitRadiusSquared);
            Update(this.ray, out rayX, out rayY, out dirX, out dirY);
        }

        public CursorRay(GraphicsScene view, double x, double y)
            : this(view, x, y, true)
        {
        }

        /// <summary>
        /// The same ray with another hit radius.
        /// </summary>
        public CursorRay(CursorRay other, double hitRadius)
            : this(other.view, other.x, other.y, other.ray, other.right, other.pixelSize, hitRadius)
        {
        }

        CursorRay(GraphicsScene view, double x, double y, ILine ray, Direction right, double pixelSize, double hitRadius)
        {
            this.view = view;
            this.x = x;
            this.y = y;
            this.ray = ray;
            this.rayScreenPoint = ray.Origin;
            this.right = right;
            this.pixelSize = pixelSize;
            this.hitRadius = hitRadius;
            this.hitRadiusSquared = hitRadius * hitRadius;
            Update(ray, out rayX, out rayY, out dirX, out dirY);
        }

        #region ICursorRay Members

        ICursorRay ICursorRay.CreateTransformedCopy(Matrix trans)
        {
            return trans * this;
        }

        /// <summary>
        /// Applies a cursor ray transformation
        /// </summary>
        /// <param name="trans">The trans.</param>
        /// <param name="cursorRay">The cursor ray to transform.</param>
        /// <returns>A transformed copy of the cursor ray</returns>
        public static CursorRay operator *(Matrix trans, CursorRay cursorRay)
        {
            // The identity matrix returns the same instance, so callers must not assume they get a
            // new object.
            if (trans == Matrix.Identity)
                return cursorRay;
            else
                return new CursorRay(cursorRay.view,
                    cursorRay.x,
                    cursorRay.y,
                    cursorRay.ray.CreateTransformedCopy(trans),
                    trans * cursorRay.right,
                    trans * cursorRay.pixelSize,
                    trans * cursorRay.hitRadius);
        }
        public double HitRadius { get { return this.hitRadius; } }
        public double HitRadiusSquared { get { return this.hitRadiusSquared; } }
        public double PixelRadius { get { return Session.HitRadius; } }

        public Point CursorPoint { get { return new Point((int)Math.Round(x), (int)Math.Round(y)); } }
        public double X { get { return x; } }
        public double Y { get { return y; } }
        public Point3D Point { get { return this.rayScreenPoint; } }
        public ILine Ray { get { return this.ray; } }
        public Direction Right { get { return this.right; } }
        public double PixelSize { get { return this.pixelSize; } }
        public GraphicsScene View { get { return this.view; } }
        #endregion

        /// <summary>
        /// Updates the specified ray.
        /// </summary>
        /// <param name="ray">The ray.</param>
        /// <param name="rayX">The ray x.</param>
        /// <param name="rayY">The ray y.</param>
        /// <param name="dirX">The dir x.</param>
        /// <param name="dirY">The dir y.</param>
        static void Update(ILine ray, out double rayX, out double rayY, out Direction dirX, out Direction dirY)
        {
            // dirX and dirY are both perpendicular to the ray and to each other, so any point's
            // offset from the ray splits into these two components.
            dirX = ray.Direction.ArbitraryPerpendicular;
            dirY = Vector.Cross(ray.Direction, dirX).Direction;
            rayX = ray.Origin.GetProjection(dirX);
            rayY = ray.Origin.GetProjection(dirY);
        }

        #region QuickReject
        /// <summary>
        /// Quicks the reject.
        /// </summary>
        /// <param name="box">The box.</param>
        /// <returns></returns>
        public bool QuickReject(Box box)
        {
            // An empty box can never be hit.
            if (box.IsEmpty)
                return true;

            double min, max;
            // Separating axis test: if the box's extent along dirX misses the band rayX plus or
            // minus hitRadius, the ray cannot come within hitRadius of the box. For example, rayX
            // 10 and hitRadius 2 reject a box projected to 13..20.
            box.GetProjection(dirX, out min, out max);
            if (min > rayX + hitRadius || max < rayX - hitRadius)
                return true;

            box.GetProjection(dirY, out min, out max);
            if (min > rayY + hitRadius || max < rayY - hitRadius)
                return true;

            // Passing both axes does not prove a hit; it only means the box cannot be ruled out.
            return false;
        }

        /// <summary>
        /// Quicks the reject.
        /// </summary>
        /// <param name="box">The box.</param>
        /// <param name="inside">if set to <c>true</c> [inside].</param>
        /// <returns></returns>
        public bool QuickReject(Box box, out bool inside)
        {
            // inside stays false on every rejecting path.
            inside = false;
            if (box.IsEmpty)
                return true;

            double minX = rayX - hitRadius;
            double maxX = rayX + hitRadius;
            double minCandMaxX, maxCandMaxX;
            box.GetProjection(dirX, out minCandMaxX, out maxCandMaxX);
            if (minCandMaxX > maxX || maxCandMaxX < minX)
                return true;
            double minY = rayY - hitRadius;
            double maxY = rayY + hitRadius;
            double minCandMaxY, maxCandMaxY;
            box.GetProjection(dirY, out minCandMaxY, out maxCandMaxY);
            if (minCandMaxY > maxY || maxCandMaxY < minY)
            {
                inside = false;
                return true;
            }

            // inside is true only when the box's projection lies strictly within the hit band on
            // both axes, so the whole box is within tolerance in those directions.
            inside = minCandMaxX > minX && maxCandMaxX < maxX && minCandMaxY > minY && maxCandMaxY < maxY;
            return false;
        }
        #endregion

        /// <summary>
        /// Unprojects the screen point into a ray.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="point">The point.</param>
        /// <param name="dir">The dir.</param>
        /// <param name="right">The right.</param>
        void UnprojectRay(double x, double y, out Point3D point, out Direction dir, out Direction right)
        {
            // Unprojecting the same pixel at two depths gives two points on the line of sight; the
            // difference between them is the ray direction.
            point = new Point3D(x, y, GraphicsScene.screenPlaneZ);
            Point3D point1 = new Point3D(x, y, 1);
            view.Unproject(ref point);
            view.Unproject(ref point1);

            dir = (point1 - point).Direction;
            // If both depths unproject to the same point, the view's negated inverse Z axis is
            // used as the direction.
            if (dir.IsZero)
                dir = -view.ProjectionInverse.DirZ;
            // The offset of 0.001 times |x| plus the projection scale keeps point2 distinct from
            // point even at x equal to 0 and gives it a relative step at large x. For example, at
            // x equal to 500 the step is 0.5 plus Scale.
            Point3D point2 = new Point3D(x + 0.001 * Math.Abs(x) + view.Projection.Scale, y, GraphicsScene.screenPlaneZ);
            view.Unproject(ref point2);
            right = (point2 - point).Direction;
        }

        #region IsSelect
        /// <summary>
        /// Determines whether the specified cursor ray is select triangle.
        /// </summary>
        /// <param name="cursorRay">The cursor ray.</param>
        /// <param name="triangle">The triangle.</param>
        /// <param name="hitPoint">The hit point.</param>
        /// <returns>
        /// 	<c>true</c> if the specified cursor ray is select triangle; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsSelectTriangle(ICursorRay cursorRay, Point3D[] triangle, out Point3D hitPoint)
        {
            return CurveHelper.SelectTriangleInclusive(triangle, cursorRay.Ray, cursorRay.HitRadius, out hitPoint);
        }

        /// <summary>
        /// Determines whether the specified cursor ray is select circle.
        /// </summary>
        /// <param name="cursorRay">The cursor ray.</param>
        /// <param name="center">The center.</param>
        /// <param name="radius">The radius.</param>
        /// <param name="circlePlane">The circle plane.</param>
        /// <param name="hitPoint">The hit point.</param>
        /// <returns>
        /// 	<c>true</c> if the specified cursor ray is select circle; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsSelectCircle(ICursorRay cursorRay, Point3D center, double radius, IPlane circlePlane, out Point3D hitPoint)
        {
            return CurveHelper.SelectCircleInclusive(center, radius, circlePlane, cursorRay.Ray, cursorRay.HitRadius, out hitPoint);
        }
        /// <summary>
        /// Determines whether [is select polyline] [the specified cursor ray].
        /// </summary>
        /// <param name="cursorRay">The cursor ray.</param>
        /// <param name="polyline">The polyline.</param>
        /// <param name="notEmpty">if set to <c>true</c> [not empty].</param>
        /// <param name="hitPoint">The hit point.</param>
        /// <returns>
        /// 	<c>true</c> if [is select polyline] [the specified cursor ray]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsSelectPolyline(ICursorRay cursorRay, IEnumerable<Point3D[]> polyline, out bool notEmpty, out Point3D hitPoint)
        {
            // notEmpty reports whether the sequence held any curve at all, so an empty input can
            // be told apart from a miss.
            notEmpty = false;
            foreach (var curve in polyline)
            {
                notEmpty = true;
                if (IsSelectPolyline(cursorRay, curve, out hitPoint))
                    return true;
            }
            // On a miss hitPoint is the default value and carries no location.
            hitPoint = default(Point3D);
            return false;
        }

        /// <summary>
        /// Determines whether [is select polyline] [the specified cursor ray].
        /// </summary>
        /// <param name="cursorRay">The cursor ray.</param>
        /// <param name="polyline">The polyline.</param>
        /// <param name="hitPoint">The hit point.</param>
        /// <returns>
        /// 	<c>true</c> if [is select polyline] [the specified cursor ray]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsSelectPolyline(ICursorRay cursorRay, IList<Point3D> polyline, out Point3D hitPoint)
        {
            return CurveHelper.SelectPolyline(polyline, cursorRay.Ray, cursorRay.HitRadius, out hitPoint);
        }
        /// <summary>
        /// Determines whether [is select polyline] [the specified cursor ray].
        /// </summary>
        /// <param name="cursorRay">The cursor ray.</param>
        /// <param name="hitRadius">The hit radius.</param>
        /// <param name="polyline">The polyline.</param>
        /// <param name="hitPoint">The hit point.</param>
        /// <returns>
        /// 	<c>true</c> if [is select polyline] [the specified cursor ray]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsSelectPolyline(ICursorRay cursorRay, double hitRadius, IList<Point3D> polyline, out Point3D hitPoint)
        {
            // Same test as the overload above, but the caller supplies the tolerance instead of
            // the ray's own hit radius.
            return CurveHelper.SelectPolyline(polyline, cursorRay.Ray, hitRadius, out hitPoint);
        }

        /// <summary>
        /// Determines whether [is select point] [the specified cursor ray].
        /// </summary>
        /// <param name="cursorRay">The cursor ray.</param>
        /// <param name="location">The location.</param>
        /// <returns>
        /// 	<c>true</c> if [is select point] [the specified cursor ray]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsSelectPoint(ICursorRay cursorRay, Point3D location)
        {
            // Uses the squared radius, which matches the squared distance comparison inside the
            // point test.
            return PointHelper.SelectPoint(location, cursorRay.Ray, cursorRay.HitRadiusSquared);
        }

        public bool IsSelectPoint(Point3D location)
        {
            return IsSelectPoint(this, location);
        }

        /// <summary>
        /// Special tests for nodes and fixes
        /// </summary>
        /// <param name="cursorRay"></param>
        /// <param name="location"></param>
        /// <param name="coeff"></param>
        /// <returns></returns>
        public static bool IsSelectSpecialPoint(ICursorRay cursorRay, Point3D location, double coeff)
        {
            // coeff scales the hit radius. For example, a coeff of 2 accepts points up to twice
            // the normal pick distance from the ray.
            return ((cursorRay.Ray.ProjectPoint(location).Point - location).Magnitude < (cursorRay.HitRadius * coeff));
        }

        /// <summary>
        /// Determines whether the specified cursor ray hits the sphere.
        /// </summary>
        /// <param name="cursorRay"></param>
        /// <param name="center"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        public static bool IsSelectSphere(ICursorRay cursorRay, Point3D center, double radius)
        {
            // Distance from the centre to its closest point on the ray, compared against hit
            // radius plus sphere radius; this tests the sphere grown by the pick tolerance.
            return (cursorRay.Ray.ProjectPoint(center).Point - center).Magnitude < (cursorRay.HitRadius + radius);
        }
        #endregion

        /// <summary>
        /// Tries the project screen point to plane.
        /// </summary>
        /// <param name="renderer">The renderer.</param>
        /// <param name="plane">The plane.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        public static bool TryProjectScreenPointToPlane(IGraphics renderer, IPlane plane, double x, double y, out Point3D result)
        {
            // Unlike UnprojectRay, depths 0 and 1 are used here and a zero direction has no
            // fallback.
            Point3D p0 = new Point3D(x, y, 0);
            Point3D p1 = new Point3D(x, y, 1);
            renderer.Unproject(ref p0);
            renderer.Unproject(ref p1);
            ILine ray = new Line(p0, (p1 - p0).Direction);

            // Returns false when TryGetPointInPlane finds no point where the ray meets the plane.
            return plane.TryGetPointInPlane(ray, out result);
        }
    }
}
