/*
 * Gives the point at a fixed parameter on a curve, re-evaluated on that curve's latest value so
 * that the point follows the curve as it changes.
 */
using OblaLio.Geometry;
using OblaLio.Collections;
using System.Collections.Generic;

namespace OblaLio.Sketch.DraggingOperations
{
    struct ParameterLocation : IDraggedCurveEvaluator<Point3D>
    {
        readonly double param;
        readonly ISketchCurve curve;
        public ParameterLocation(double param, ISketchCurve curve) {
            this.param = param;
            this.curve = curve;
        }

        public ISketchCurve[] DependsOnCurves {
            get { return ArrayHelper.Array(curve); }
        }

        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out Point3D result) {
            // The curve must be a key of latestCurveValues. A null latest value, or a null
            // evaluation at param, makes the lookup fail.
            var parentCurve = latestCurveValues[curve];
            if (ReferenceEquals(parentCurve, null)) return TryGetHelper.Failed(out result);

            // param is applied unchanged to the new curve, so it is read in the latest curve's
            // parameterization.
            var point = parentCurve.Evaluate(param);
            if (ReferenceEquals(point, null)) return TryGetHelper.Failed(out result);

            result = point.Point;
            return true;
        }
    }
}
