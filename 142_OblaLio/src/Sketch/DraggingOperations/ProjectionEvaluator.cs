/*
 * Projects an evaluated point onto the latest value of a given curve and yields the projected
 * position.
 */
using OblaLio.Geometry;
using OblaLio.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Sketch.DraggingOperations
{
    struct ProjectionEvaluator : IDraggedCurveEvaluator<Point3D>
    {
        readonly IDraggedCurveEvaluator<Point3D> point;
        readonly ISketchCurve curve;
        public ProjectionEvaluator(IDraggedCurveEvaluator<Point3D> point, ISketchCurve curve) {
            this.point = point;
            this.curve = curve;
        }

        public ISketchCurve[] DependsOnCurves {
            // Depends on the curves behind the point plus the target curve itself.
            get { return Walk.Over(point.DependsOnCurves, curve).ToArray(); }
        }

        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out Point3D result) {
            Point3D pt;
            // Only the point evaluation can fail here, because the curve's latest value is read
            // from the map directly through the indexer.
            if (!point.TryGetValue(latestCurveValues, out pt)) return TryGetHelper.Failed(out result);
            result= latestCurveValues[curve].ProjectPoint(pt).Point;
            return true;
        }
    }
}
