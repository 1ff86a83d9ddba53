using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public static partial class TransformHelper
    {
        /// <summary>
        /// The first of the points that shows on screen (one pixel in from the window's border);
        /// the first point when none shows. The points must not be empty.
        /// </summary>
        public static Point3D GetBestOnScreenPoint(IInteractionContext context, IEnumerable<Point3D> points)
        {
            foreach (Point3D point in points)
            {
                if (IsPointOnScreen(context, point))
                {
                    return point;
                }
            }
            return points.First();
        }

        /// <summary>
        /// The point as given when it shows on screen; otherwise the point of the plane under the
        /// centre of the window, so the handle placed there can be seen.
        /// </summary>
        public static Point3D GetCenterOnScreen(Point3D point, IPlane plane, IInteractionContext context)
        {
            if (context == null || IsPointOnScreen(context, point))
            {
                return point;
            }
            IGraphics graphics = context.ActiveGraphics;
            Point3D screenCenter = graphics.GetScreenPoint(graphics.Width / 2.0, graphics.Height / 2.0);
            return plane.ProjectPoint(screenCenter).Point;
        }

        /// <summary>
        /// The point of the trimmed curve nearest the point, kept within the curve's bounds; the
        /// curve's mid point when no point is given.
        /// </summary>
        public static Point3D GetDragLocationOnTrimmedCurve(Point3D? point, ITrimmedCurve trimmedCurve)
        {
            if (!point.HasValue)
            {
                return trimmedCurve.MidPoint;
            }
            double param = ((IHasCurve)trimmedCurve).ProjectPoint(point.Value).Param;
            Interval bounds = trimmedCurve.Interval;
            if (param < bounds.Start)
            {
                param = bounds.Start;
            }
            else if (param > bounds.End)
            {
                param = bounds.End;
            }
            return ((IHasCurve)trimmedCurve).Evaluate(param).Point;
        }

        private static bool IsPointOnScreen(IInteractionContext context, Point3D point)
        {
            IGraphics graphics = context.ActiveGraphics;
            Point3D screenPoint = graphics.GetScreenPoint(point);
            return screenPoint.X > 1.0 && screenPoint.Y > 1.0
                && screenPoint.X < graphics.Width - 1 && screenPoint.Y < graphics.Height - 1;
        }
    }
}
