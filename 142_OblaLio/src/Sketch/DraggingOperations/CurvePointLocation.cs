/*
 * Finds the current position of a curve point by evaluating it against the latest value of its
 * parent curve.
 */
using OblaLio.Geometry;
using OblaLio.Collections;
using System.Collections.Generic;

namespace OblaLio.Sketch.DraggingOperations
{
    struct CurvePointLocation : IDraggedCurveEvaluator<Point3D>
    {
        readonly ICurvePoint curvePoint;
        public CurvePointLocation(ICurvePoint curvePoint) {
            this.curvePoint = curvePoint;
        }

        public ISketchCurve[] DependsOnCurves {
            get { return ArrayHelper.Array(curvePoint.Parent); }
        }

        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out Point3D result) {
            // The parent curve must be a key of latestCurveValues because the indexer is used. A
            // null entry, or an evaluation that returns null, makes the lookup fail.
            var parentCurve = latestCurveValues[curvePoint.Parent];
            if (ReferenceEquals(parentCurve, null)) return TryGetHelper.Failed(out result);

            var point = curvePoint.EvaluateForCurve(parentCurve);
            if (ReferenceEquals(point, null)) return TryGetHelper.Failed(out result);

            result = point.Point;
            return true;
        }
    }
}
