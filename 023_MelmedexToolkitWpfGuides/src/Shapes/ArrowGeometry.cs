/*
 * Builds an arrow between two rects: the constructor classifies where origin lies relative to
 * target, picks an edge midpoint on each with a straight exit and entry direction, then draws a
 * cubic Bezier from the origin edge to a point ArrowheadLength short of the target edge and adds
 * an arrowhead figure from GetArrowhead over that last stretch. The chosen points, directions and
 * the combined PathGeometry are exposed as read-only properties.
 */
namespace Melmedex.Toolkit.Wpf.Guides.Shapes
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;
    using Melmedex.Toolkit.Common.Extensions;
    using Melmedex.Toolkit.Wpf.Extensions;

    /// <summary>
    /// Calculation for an arrowed connections.
    /// </summary>
    public class ArrowGeometry
    {
        /// <summary>
        /// GetArrowhead's outline puts its tip exactly this far along the direction, so the curve
        /// stops this short of TargetPoint.
        /// </summary>
        public const double ArrowheadLength = 13;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrowGeometry"/> class.
        /// </summary>
        public ArrowGeometry(Rect origin, Rect target)
        {
            // The origin* points below are built from target's center and size and the target*
            // points from origin's, and each branch assigns target* points to OriginPoint and
            // origin* points to TargetPoint, so the path starts on an edge midpoint of origin and
            // ends on one of target.
            var originCenter = target.GetCenter();
            var targetCenter = origin.GetCenter();
            // The flags need strict separation with y growing downward: above means origin ends
            // before target begins vertically, left the same horizontally; overlapping rects leave
            // all four false.
            var above = origin.Bottom.IsLessThan(target.Top);
            var left = origin.Right.IsLessThan(target.Left);
            var right = origin.Left.IsGreaterThan(target.Right);
            var below = origin.Top.IsGreaterThan(target.Bottom);

            var originTop = new Point(originCenter.X, originCenter.Y - (target.Height / 2));
            var originBottom = new Point(originCenter.X, originCenter.Y + (target.Height / 2));
            var originLeft = new Point(originCenter.X - (target.Width / 2), originCenter.Y);
            var originRight = new Point(originCenter.X + (target.Width / 2), originCenter.Y);
            var targetTop = new Point(targetCenter.X, targetCenter.Y - (origin.Height / 2));
            var targetBottom = new Point(targetCenter.X, targetCenter.Y + (origin.Height / 2));
            var targetLeft = new Point(targetCenter.X - (origin.Width / 2), targetCenter.Y);
            var targetRight = new Point(targetCenter.X + (origin.Width / 2), targetCenter.Y);

            var pathDirectionUp = new Vector(0, -1);
            var pathDirectionDown = new Vector(0, 1);
            var pathDirectionLeft = new Vector(-1, 0);
            var pathDirectionRight = new Vector(1, 0);
            
            if (above && left)
            {
                // With origin above and left of target, two routes are compared by straight-line
                // length: down out of origin's bottom into target's left side, or right out of
                // origin's right into target's top; the shorter wins and ties take the second.
                var directLength = originLeft - targetBottom;
                var indirectLength = originTop - targetRight;

                if (directLength.Length.IsLessThan(indirectLength.Length))
                {
                    OriginPoint = targetBottom;
                    OriginVector = pathDirectionDown;

                    TargetPoint = originLeft;
                    TargetVector = pathDirectionRight;
                }
                else
                {
                    OriginPoint = targetRight;
                    OriginVector = pathDirectionRight;

                    TargetPoint = originTop;
                    TargetVector = pathDirectionDown;
                }
            }
            else if (above && right)
            {
                var directLength = originRight - targetBottom;
                var indirectLength = originTop - targetLeft;

                if (directLength.Length.IsLessThan(indirectLength.Length))
                {
                    OriginPoint = targetBottom;
                    OriginVector = pathDirectionDown;

                    TargetPoint = originRight;
                    TargetVector = pathDirectionLeft;
                }
                else
                {
                    OriginPoint = targetLeft;
                    OriginVector = pathDirectionLeft;

                    TargetPoint = originTop;
                    TargetVector = pathDirectionDown;
                }
            }
            else if (below && right)
            {
                var directLength = originRight - targetTop;
                var indirectLength = originBottom - targetLeft;

                if (directLength.Length.IsLessThan(indirectLength.Length))
                {
                    OriginPoint = targetTop;
                    OriginVector = pathDirectionUp;

                    TargetPoint = originRight;
                    TargetVector = pathDirectionLeft;
                }
                else
                {
                    OriginPoint = targetLeft;
                    OriginVector = pathDirectionLeft;

                    TargetPoint = originBottom;
                    TargetVector = pathDirectionUp;
                }
            }
            else if (below && left)
            {
                var directLength = originLeft - targetTop;
                var indirectLength = originBottom - targetRight;

                if (directLength.Length.IsLessThan(indirectLength.Length))
                {
                    OriginPoint = targetTop;
                    OriginVector = pathDirectionUp;

                    TargetPoint = originLeft;
                    TargetVector = pathDirectionRight;
                }
                else
                {
                    OriginPoint = targetRight;
                    OriginVector = pathDirectionRight;

                    TargetPoint = originBottom;
                    TargetVector = pathDirectionUp;
                }
            }
            else if (above)
            {
                // When only one flag holds, the arrow runs straight along that axis, leaving and
                // entering in the same direction.
                OriginPoint = targetBottom;
                OriginVector = pathDirectionDown;

                TargetPoint = originTop;
                TargetVector = pathDirectionDown;
            }
            else if (right)
            {
                OriginPoint = targetLeft;
                OriginVector = pathDirectionLeft;

                TargetPoint = originRight;
                TargetVector = pathDirectionLeft;
            }
            else if (below)
            {
                OriginPoint = targetTop;
                OriginVector = pathDirectionUp;

                TargetPoint = originBottom;
                TargetVector = pathDirectionUp;
            }
            else
            {
                // Origin left of target, or overlapping it, gives a left-to-right arrow from
                // origin's right side to target's left side.
                OriginPoint = targetRight;
                OriginVector = pathDirectionRight;

                TargetPoint = originLeft;
                TargetVector = pathDirectionRight;
            }

            // The curve ends ArrowheadLength back from TargetPoint, against the entry direction,
            // leaving room for the arrowhead.
            var arrowheadOrigin = TargetPoint - (TargetVector * ArrowheadLength);
            // Control points sit half the chord out along the exit direction from the start and
            // back along the entry direction from TargetPoint. Example: start (0,0) heading right,
            // TargetPoint (100,50) entered rightward, base (87,50), chord about 100.3, controls
            // about (50.2,0) and (49.8,50).
            var range = (arrowheadOrigin - OriginPoint).Length / 2;
            var bezierOrigin = OriginPoint + (OriginVector * range);
            var bezierTarget = TargetPoint - (TargetVector * range);

            var bezier = new BezierSegment(bezierOrigin, bezierTarget, arrowheadOrigin, true);

            var path = new PathFigure(OriginPoint, new BezierSegment[] { bezier }, false);
            var arrowhead = GetArrowhead(arrowheadOrigin, TargetVector);

            var geometry = new PathGeometry(
                new PathFigure[]
                {
                    path,
                    arrowhead,
                });

            Geometry = geometry;
        }

        public Point OriginPoint { get; }

        public Point TargetPoint { get; }

        public Vector OriginVector { get; }

        public Vector TargetVector { get; }

        public Geometry Geometry { get; }

        public static PathFigure GetArrowhead(Point origin, Vector direction)
        {
            // Relative steps defined for a rightward direction: from the base they reach (-3,7),
            // the tip (13,0), (-3,-7) and finally (-2,-4), leaving the outline open.
            var arrow = new Vector[]
            {
                new Vector(-3, 7),
                new Vector(16, -7),
                new Vector(-16, -7),
                new Vector(1, 3),
            };

            var a = new Vector(1, 0);
            var angle = Vector.AngleBetween(direction, a).DegreesToRadians();
            
            // AngleBetween's sign may not match how Rotate turns a vector, so if rotating the x
            // axis by the angle does not land on direction the sign is flipped.
            if (!Vector.AngleBetween(a.Rotate(angle), direction).IsEqualTo(0))
                angle *= -1;

            var current = origin;

            var segments = new List<PathSegment>();
            foreach (var point in arrow)
            {
                // Each step is rotated into direction and added to the running position, giving
                // absolute corner points.
                current += point.Rotate(angle);
                segments.Add(new LineSegment(current, true));
            }

            return new PathFigure(origin, segments, false);
        }
    }
}
