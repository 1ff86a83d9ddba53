/*
 * Evaluates a distance dimension between two fixed points for one cursor position. The constructor
 * copies the geometry's start and end points and the cursor. The anchor lines, offset and base
 * curve are each recomputed on every call by projecting the cursor onto the curve of the segment
 * between those points. When the geometry's DoubleValue flag is set, Value is doubled and
 * StartPoint is mirrored through startPoint. The base curve is built by
 * UIDimensionHelper.GetOffsetCurveLinear from this evaluation's own OffsetDistance.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public class DCMDistanceUIDimensionGeometryEvaluation : IUIDimensionGeometryEvaluation
    {
        private readonly DCMDistanceUIDimensionGeometry geometry;

        private readonly Point3D startPoint;

        private readonly Point3D endPoint;

        private Point3D CursorPoint { get; set; }

        public DCMDistanceUIDimensionGeometryEvaluation(DCMDistanceUIDimensionGeometry geometry,
            Point3D targetPoint)
        {
            this.geometry = geometry;
            startPoint = geometry.StartPoint;
            endPoint = geometry.EndPoint;
            CursorPoint = targetPoint;
        }

        public double Value
        {
            get
            {
                var distance = (startPoint - endPoint).Magnitude;
                // Example: points 3 apart give 3, or 6 when DoubleValue is set.
                return !geometry.DoubleValue ? distance : 2.0 * distance;
            }
        }

        public ILine GetEndAnchorLine(Direction dirZ)
        {
            var hasCurve = ((IHasCurve)new LineSegment(startPoint, endPoint)).Curve;
            var curveEvaluation = hasCurve.ProjectPoint(CursorPoint);

            // The anchor direction runs from the cursor's projection toward the cursor; a cursor
            // lying on the segment's curve leaves this vector zero, so the tangent crossed with
            // dirZ stands in as a direction across the segment.
            var vector = CursorPoint - curveEvaluation.Point;
            var direction = vector.Direction;
            if (direction.IsZero)
            {
                vector = curveEvaluation.Derivative;
                vector = Vector.Cross(vector.Direction, dirZ);
                direction = vector.Direction;
            }

            // Both anchor lines use the same cursor-derived direction and so run parallel,
            // differing only in origin.
            return new Line(endPoint, direction);
        }

        public ILine GetStartAnchorLine(Direction dirZ)
        {
            var hasCurve = ((IHasCurve)new LineSegment(startPoint, endPoint)).Curve;
            var curveEvaluation = hasCurve.ProjectPoint(CursorPoint);

            var vector = CursorPoint - curveEvaluation.Point;
            var direction = vector.Direction;
            if (direction.IsZero)
            {
                vector = curveEvaluation.Derivative;
                vector = Vector.Cross(vector.Direction, dirZ);
                direction = vector.Direction;
            }

            return new Line(startPoint, direction);
        }

        /// <summary>
        /// With DoubleValue, start (0,0,0) and end (2,0,0) give (-2,0,0), a span of 4 that matches
        /// the doubled Value.
        /// </summary>
        public Point3D StartPoint => !geometry.DoubleValue ? startPoint : startPoint - (endPoint - startPoint);

        public Point3D? BasePoint
        {
            get
            {
                var pointCurve = geometry.Curve as IPointCurve;
                return pointCurve != null ? pointCurve.Origin : startPoint;
            }
        }

        public Point3D TargePoint => endPoint;

        public double OffsetDistance
        {
            get
            {
                var hasCurve = ((IHasCurve)new LineSegment(startPoint, endPoint)).Curve;
                var curveEvaluation = hasCurve.ProjectPoint(CursorPoint);

                // This is the cursor's distance from its projection, and it is zero when the
                // cursor lies on the segment's curve.
                return Point3D.GetDistanceOfTwoPoints(CursorPoint, curveEvaluation.Point);
            }
        }

        public IPlane GetPlane(Direction preferredDirZ)
        {
            return UIDimensionHelper.GetPlaneFromTwoPointsAndDirZ(startPoint, endPoint, preferredDirZ);
        }

        public ITrimmedCurve GetBaseCurve(double modelSpaceOffset, IPlane dimensionPlane, ILine startAnchorLine,
            ILine endAnchorLine)
        {
            // modelSpaceOffset and dimensionPlane are not used; the offset always comes from the
            // cursor through OffsetDistance.
            return UIDimensionHelper.GetOffsetCurveLinear(OffsetDistance, startAnchorLine, endAnchorLine);
        }
    }
}
