/*
 * Measures a distance from a fixed base point along one direction for interactive dimensions. The
 * geometry object holds the base point, the direction and three flags (follow target, doubled
 * value, absolute value). Evaluate wraps a target point in an Evaluation, which computes the
 * projection once and derives the value, start point, anchor lines, plane and base curve from it.
 * GetSolutionSet works the other way, turning a value into the planes or lines on which a target
 * with that value can lie. TryGetProjectedBasePoint is a static helper that chooses a base point
 * on an axis from an evaluated object.
 */
using OblaLio.Numeric;
using System.Collections.Generic;
using OblaLio.Geometry;
using System;
using OblaLio.Commands;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    public class DirectedDistanceUIDimensionGeometry : IUIDimensionGeometry
    {
        private readonly Point3D basePoint;
        private readonly Direction direction;
        private readonly bool doubleValue;
        private readonly bool followTarget;
        private readonly bool absoluteValue;

        /// <summary>
        /// The short form does not follow the target and does not double the value, but it does
        /// report absolute values.
        /// </summary>
        public DirectedDistanceUIDimensionGeometry(Point3D basePoint, Direction direction)
          : this(basePoint, direction, false, false, true)
        {
        }

        public DirectedDistanceUIDimensionGeometry(
          Point3D basePoint,
          Direction direction,
          bool followTarget,
          bool doubleValue,
          bool absoluteValue)
        {
            this.basePoint = basePoint;
            this.direction = direction;
            this.doubleValue = doubleValue;
            this.followTarget = followTarget;
            this.absoluteValue = absoluteValue;
        }

        public Direction Direction => this.direction;

        public bool DoubleValue => this.doubleValue;

        public Point3D GetEndPoint(Point3D targetPoint)
        {
            // Without followTarget, the end point is the target projected onto the line through
            // basePoint along direction. For example, base (0,0,0), direction X and target (3,4,0)
            // give (3,0,0). With followTarget, the end point is the target itself.
            return !this.followTarget ? this.basePoint + Vector.Dot(targetPoint - this.basePoint, this.direction) * this.direction : targetPoint;
        }

        public IUIDimensionGeometryEvaluation Evaluate(Point3D targetPoint)
        {
            return (IUIDimensionGeometryEvaluation)new DirectedDistanceUIDimensionGeometry.Evaluation(this, targetPoint);
        }

        public bool IsValidFor(Point3D targetPoint) => true;

        public bool EqualValues(double a, double b) => Accuracy.EqualLengths(a, b);

        public ValueInfo ValueInfo => LengthValueInfo.Instance;

        public bool CoincidentWith(IUIDimensionGeometry other)
        {
            // Another directed distance counts as coincident when its direction is parallel to
            // this one. A shortest distance counts only when its curve is a line perpendicular to
            // this direction. Every other geometry gives false.
            if (other == (IUIDimensionGeometry)this)
                return true;
            if (!(other is DirectedDistanceUIDimensionGeometry distanceUiDimensionGeometry))
            {
                ShortestDistanceUIDimensionGeometry distanceUiDimensionGeometry1 = other as ShortestDistanceUIDimensionGeometry;
                ILine curve;
                if (distanceUiDimensionGeometry1 != null && (curve = distanceUiDimensionGeometry1.Curve as ILine) != null && ((IHasDirection)curve).Direction.IsPerpendicularTo(this.direction))
                    return true;
            }
            else if (distanceUiDimensionGeometry.direction.IsParallelTo(this.direction))
                return true;
            return false;
        }

        public ICollection<IHasGeometry> GetSolutionSet(IPlane plane, double value)
        {
            // Value doubles the projection when doubleValue is set, so the solutions lie at half
            // the requested distance. A value of 10 places them 5 from the base point.
            if (this.doubleValue)
                value /= 2.0;
            // With no plane, the solutions are planes normal to direction. absoluteValue adds a
            // mirrored plane at minus the value, because Math.Abs makes both sides give the same
            // value.
            if (plane == null)
                return (ICollection<IHasGeometry>)(this.absoluteValue ? CollectionHelper.Create<IHasGeometry>(new Plane(this.basePoint + value * this.direction, this.direction), new Plane(this.basePoint - value * this.direction, -this.direction)) : CollectionHelper.Create<IHasGeometry>(new Plane(this.basePoint + value * this.direction, this.direction)));
            // With a plane, the solutions are lines in that plane. Crossing direction with the
            // plane normal gives a line direction that lies in the plane and is perpendicular to
            // the measured direction.
            return (ICollection<IHasGeometry>)(this.absoluteValue ? CollectionHelper.Create<IHasGeometry>(new Line(this.basePoint + value * this.direction, Vector.Cross(this.direction, plane.DirZ).Direction), new Line(this.basePoint - value * this.direction, Vector.Cross(-this.direction, plane.DirZ).Direction)) : CollectionHelper.Create<IHasGeometry>(new Line(this.basePoint + value * this.direction, Vector.Cross(this.direction, plane.DirZ).Direction)));
        }

        /// <summary>
        /// Tries each source in turn: plane geometry, then an axis taken from the object, then a
        /// point from the object, then an implicit custom object's target point, and finally
        /// matching extreme points. It returns null when none of these applies.
        /// </summary>
        public static Point3D? TryGetProjectedBasePoint(
          IEvaluation eval,
          ILine axis,
          Point3D? pickePoint = null)
        {
            Point3D localOrigin = default(Point3D);
            // The evaluation is stored in the shared command cache before any test, so the cache
            // is set even when the method returns null.
            SetDimensionCommandCache.Instance.DimensionEval = eval;
            IHasGeometry hasGeometry1 = NominalHelper.GetHasGeometry<IHasPlaneGeometry>(eval);
            ILine axisFromObject = LineFactory.GetAxisFromObject(eval);
            if (hasGeometry1 != null)
            {
                IHasPlaneGeometry geometry = hasGeometry1.GetGeometry<IHasPlaneGeometry>();
                if (geometry != null)
                {
                    Direction dirZ = geometry.DirZ;
                    // When the plane normal is parallel to the axis, every point of the plane
                    // projects to the same axis point, so the plane origin is used.
                    if (dirZ.IsParallelTo(axis.Direction))
                        return new Point3D?(axis.ProjectPoint(geometry.Origin).Point);
                    // Otherwise, when the cosine between the normal and the axis is at or above
                    // the threshold, the first intersection of the plane with the axis is
                    // returned. If there is no intersection, the code falls through.
                    if (Math.Abs(Vector.Dot(geometry.DirZ, axis.Direction)) >= Accuracy.AngularPerpendicularityThresholdCos)
                    {
                        foreach (ISurfaceCurveIntPoint intPoint in geometry.Plane.IntersectLineOrCircle((ICurve)axis))
                            return new Point3D?(intPoint.Second.Point);
                    }
                }
                // A plane object with no axis gives null instead of trying the later point
                // sources.
                if (axisFromObject == null)
                    return new Point3D?();
            }
            if (axisFromObject != null)
            {
                // The object's axis must be perpendicular to the given axis, otherwise there is no
                // base point.
                if (!axisFromObject.Direction.IsPerpendicularTo(axis.Direction))
                    return new Point3D?();
                ICircle circle = null;
                IEllipse ellipse = null;
                ISegment segment = eval as ISegment;
                // The default result is the object axis origin projected onto the given axis.
                Point3D startPoint1 = axis.ProjectPoint(axisFromObject.Origin).Point;
                ITrimmedCurve trimmedCurve;
                // Only with a pick point, and a segment whose trimmed curve is a circle or an
                // ellipse, is the result snapped to candidate points near the pick.
                if (pickePoint.HasValue && segment != null && segment.TryGetTrimmedCurve(out trimmedCurve) && ((circle = trimmedCurve.GetCurve<ICircle>()) != null || (ellipse = trimmedCurve.GetCurve<IEllipse>()) != null))
                {
                    List<Point3D> point3DList = new List<Point3D>();
                    // A closed curve, where the start point equals the end point, is divided into
                    // 4 parts; an open one into 2.
                    point3DList.AddRange((IEnumerable<Point3D>)TransformHelper.GetEqualPartedPoints(trimmedCurve, trimmedCurve.StartPoint == trimmedCurve.EndPoint ? 4 : 2));
                    if (circle != null)
                    {
                        startPoint1 = circle.Origin;
                        // Four more candidates are added on the circle: two along the axis and two
                        // along the in-plane direction perpendicular to it.
                        point3DList.Add(circle.Origin + circle.Radius * axis.Direction);
                        point3DList.Add(circle.Origin - circle.Radius * axis.Direction);
                        Vector cross = Vector.Cross(circle.Direction, axis.Direction);
                        Direction direction = cross.Direction;
                        point3DList.Add(circle.Origin + circle.Radius * direction);
                        point3DList.Add(circle.Origin - circle.Radius * direction);
                    }
                    else
                        startPoint1 = ellipse.Origin;
                    double? nullable = TransformHelper.GetSqToleranceForCurveSnap(trimmedCurve);
                    return new Point3D?(TransformHelper.GetBestSnappedPoint((ICollection<Point3D>)point3DList, pickePoint.Value, trimmedCurve, nullable, startPoint1));
                }
                return new Point3D?(startPoint1);
            }
            Point3D? nullable1 = PlaneFactory.GetPointFromObject(eval);
            if (nullable1.HasValue)
                return new Point3D?(nullable1.Value);
            IImplicitCustomObject implicitCustomObject;
            if ((implicitCustomObject = eval as IImplicitCustomObject) != null && implicitCustomObject.TryGetTransformTargetPoint(ref localOrigin))
                return new Point3D?(localOrigin);
            Point3D result1;
            Point3D result2;
            // A bounded object is accepted only when its extreme points in the +axis and -axis
            // directions are the same point.
            return eval is IBoundedGeometric boundedGeometric && boundedGeometric.TryGetExtremePoint(axis.Direction, axis.Direction, axis.Direction, out result1) && (boundedGeometric.TryGetExtremePoint(-axis.Direction, -axis.Direction, -axis.Direction, out result2) && result1 == result2) ? new Point3D?(result1) : new Point3D?();
        }

        /// <summary>
        /// Keeps the direction and all three flags, so only the base point changes.
        /// </summary>
        public DirectedDistanceUIDimensionGeometry Clone(Point3D newBasePoint)
        {
            return new DirectedDistanceUIDimensionGeometry(newBasePoint, this.direction, this.followTarget, this.doubleValue, this.absoluteValue);
        }

        private class Evaluation : IUIDimensionGeometryEvaluation
        {
            private readonly DirectedDistanceUIDimensionGeometry geometry;
            private readonly Point3D targetPoint;
            private readonly double dot;

            public Evaluation(DirectedDistanceUIDimensionGeometry geometry, Point3D targetPoint)
            {
                this.geometry = geometry;
                this.targetPoint = targetPoint;
                // The signed projection of the target offset onto direction is computed once here.
                // Value, StartPoint and the anchor lines all reuse it.
                this.dot = Vector.Dot(targetPoint - geometry.basePoint, geometry.direction);
            }

            public double Value
            {
                get
                {
                    double dot = this.dot;
                    if (this.geometry.absoluteValue)
                        dot = Math.Abs(dot);
                    // For example, a dot of -3 with absoluteValue becomes 3, and doubleValue then
                    // makes it 6.
                    return this.geometry.doubleValue ? 2.0 * dot : dot;
                }
            }

            public ILine GetEndAnchorLine(Direction dirZ)
            {
                // Both anchor lines run perpendicular to the measured direction, within the plane
                // whose normal is dirZ.
                return (ILine)new Line(this.geometry.GetEndPoint(this.targetPoint), Vector.Cross(this.geometry.direction, dirZ).Direction);
            }

            public ILine GetStartAnchorLine(Direction dirZ)
            {
                return (ILine)new Line(this.StartPoint, Vector.Cross(this.geometry.direction, dirZ).Direction);
            }

            public Point3D StartPoint
            {
                get
                {
                    Vector vector = this.dot * this.geometry.direction;
                    // With followTarget, the start point is the target shifted back by the
                    // projection. For example, base (0,0,0), direction X and target (3,4,0) give
                    // start (0,4,0).
                    Point3D point3D = !this.geometry.followTarget ? this.geometry.basePoint : this.targetPoint - vector;
                    // doubleValue shifts the start point back once more, to (-3,4,0) in the same
                    // example, so the drawn span is twice the projection.
                    if (this.geometry.doubleValue)
                        point3D -= vector;
                    return point3D;
                }
            }

            public Point3D? BasePoint => new Point3D?(this.geometry.basePoint);

            public Point3D TargePoint => this.targetPoint;

            public IPlane GetPlane(Direction preferredDirZ)
            {
                // The plane passes through the target when followTarget is set, otherwise through
                // the base point.
                Point3D pointDirAndDirZ = this.geometry.followTarget ? this.targetPoint : this.geometry.basePoint;
                return UIDimensionHelper.GetPlaneFromPointDirAndDirZ(pointDirAndDirZ, this.geometry.direction, preferredDirZ);
            }

            public ITrimmedCurve GetBaseCurve(
              double modelSpaceOffset,
              IPlane dimensionPlane,
              ILine startAnchorLine,
              ILine endAnchorLine)
            {
                Point3D geometry = startAnchorLine.Evaluate(modelSpaceOffset).Point;
                Point3D point = endAnchorLine.ProjectPoint(geometry).Point;
                // When the offset point on the start anchor line already lies on the end anchor
                // line, a zero-length trimmed line is returned, because a segment between two
                // equal points is not built.
                return geometry == point ? (ITrimmedCurve)new TrimmedCurve((ICurve)new Line(geometry, this.geometry.direction), new Interval(0.0, 0.0)) : (ITrimmedCurve)new LineSegment(geometry, point);
            }
        }
    }
}
