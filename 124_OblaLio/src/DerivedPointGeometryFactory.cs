using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Creates the derived point that stands for a picked object and a point on it: a free point
    /// when nothing is picked, the object's own point for point-like objects (sketch and edge
    /// points, datum points, pattern points, datum targets), and otherwise the point projected onto
    /// the picked face, segment or attachment curve.
    /// </summary>
    public static class DerivedPointGeometryFactory
    {
        /// <summary>
        /// True when a derived point can be made from the target; null gives false.
        /// </summary>
        public static bool IsValid(IEvaluation target)
        {
            return target is ISegmentPoint
                || target is IDatumPoint
                || target is IPointPatternMember
                || target is IDatumTargetPoint
                || target is IDatumTargetCircle
                || PointOnFace.IsValid(target)
                || PointOnSegment.IsValid(target)
                || PointOnAttachmentCurve.IsValid(target);
        }

        /// <summary>
        /// Null target: a free point at the point (null without a point). Point-like targets keep
        /// their own point and need no point; a face, segment or attachment curve needs the point,
        /// except a datum target line, which then takes its midpoint. Null when nothing fits.
        /// </summary>
        public static IDerivedPointGeometry TryCreatePointGeometry(IEvaluation target, Point3D? point)
        {
            if (target == null)
            {
                return point.HasValue ? new FreePoint(point.Value) : null;
            }

            if (target is ISegmentPoint)
            {
                IDerivedPointGeometry edgePoint = PointOnEdge.TryCreate(target);
                if (edgePoint != null)
                {
                    return edgePoint;
                }
            }

            if (target is IDatumPoint)
            {
                return PointOfDatumPoint.TryCreate(target) as IDerivedPointGeometry;
            }

            if (target is IPointPatternMember patternPoint)
            {
                return PointOfPatternPoint.TryCreate(patternPoint);
            }

            if (target is IDatumTargetPoint datumTargetPoint)
            {
                return PointOfDatumTargetPoint.TryCreate(datumTargetPoint);
            }

            if (target is IDatumTargetCircle datumTargetCircle)
            {
                // The circle has three points (center, left, right); the one nearest the given
                // point is taken, the center without a point.
                int index = 0;
                double nearest = double.MaxValue;
                for (int i = 0; point.HasValue && i < 3; i++)
                {
                    if (DatumTargetCircle.TryGetPointByIndex(datumTargetCircle, i, out Point3D location) && (location - point.Value).Magnitude < nearest)
                    {
                        nearest = (location - point.Value).Magnitude;
                        index = i;
                    }
                }
                return PointOfDatumTargetCircle.TryCreate(datumTargetCircle, index);
            }

            if (!point.HasValue)
            {
                return target is IDatumTargetLine datumTargetLine ? PointOnSegment.TryCreate(datumTargetLine, 0.5) : null;
            }

            if (target is IDesignFace designFace)
            {
                return PointOnFace.TryCreate(designFace, point.Value);
            }

            if (target is ISegment segment)
            {
                return PointOnSegment.TryCreate(segment, point.Value);
            }

            return PointOnAttachmentCurve.TryCreate(target, point.Value);
        }
    }
}
