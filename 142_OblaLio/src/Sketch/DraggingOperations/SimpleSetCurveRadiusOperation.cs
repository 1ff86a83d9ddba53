/*
 * Sets the radius of a single polygon or circle curve while keeping its origin, axes, side count
 * and trimmed interval. TryGetValue reads the curve's latest value and rebuilds the same kind of
 * geometry with the new radius. It returns the result as a one-element list, depends on no other
 * curves and gives no point mapping.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Sketch.DraggingOperations
{
    public struct SimpleSetCurveRadiusOperation : ICurveDraggingOperation
    {
        readonly double radius;
        readonly ISketchCurve curve;

        public SimpleSetCurveRadiusOperation(double radius, ISketchCurve curve)
        {
            this.radius = radius;
            this.curve = curve;
        }

        public IList<ISketchCurve> AffectedCurves
        {
            get { return ListHelper.Create(curve); }
        }

        public IGeometryMapping GetPointMapping(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues)
        {
            return null;
        }

        public ISketchCurve[] DependsOnCurves
        {
            get { return EmptyArray<ISketchCurve>.Default; }
        }

        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out IList<ITrimmedCurve> result)
        {
            // This is an indexer read, so the curve must be present in latestCurveValues; it is
            // read before the radius check.
            ITrimmedCurve oldCurve = latestCurveValues[curve];
            // A radius within the length tolerance of zero fails the operation, so the curve is
            // never collapsed to a point.
            if (Accuracy.LengthIsZero(radius))
                return TryGetHelper.FailedList(out result);

            if (oldCurve.IsGeometry<IPolygon>())
            {
                IPolygon polygon = (IPolygon)oldCurve.Curve;
                // The old interval is reused unchanged, so the trim keeps its parameter range even
                // though the size changes.
                result = ListHelper.Create(TrimmedCurve.Create(
                    new Polygon(polygon.Origin, polygon.DirX, polygon.DirY, radius, polygon.NumSides),
                    oldCurve.Interval));
                return true;
            }
            if (oldCurve.IsGeometry<ICircle>())
            {
                ICircle circle = (ICircle)oldCurve.Curve;
                result = ListHelper.Create(TrimmedCurve.Create(
                    new Circle(circle.Origin, circle.DirX, circle.DirY, radius),
                    oldCurve.Interval));
                return true;
            }

            // Any other geometry fails, so only polygons and circles can be resized through this
            // operation.
            return TryGetHelper.FailedList(out result);
        }

        public override string ToString()
        {
            return SketchDragHelper.DraggingOperationToString(this);
        }
    }
}
