/*
 * Moves an evaluated point by an evaluated geometry mapping, for example a point shifted by a
 * DistanceEvaluator translation.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Sketch.DraggingOperations{
    public struct MapPointEvaluator : IDraggedCurveEvaluator<Point3D> {
        readonly IDraggedCurveEvaluator<Point3D> point;
        readonly IDraggedCurveEvaluator<IGeometryMapping> matrix;
        public MapPointEvaluator(IDraggedCurveEvaluator<Point3D> point, IDraggedCurveEvaluator<IGeometryMapping> matrix) {
            this.point = point;
            this.matrix = matrix;
        }

        public ISketchCurve[] DependsOnCurves {
            get { return Walk.Over<ISketchCurve>(point.DependsOnCurves, matrix.DependsOnCurves).ToArray(); }
        }

        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out Point3D result) {
            Point3D pt;
            IGeometryMapping mapping;
            // Failure of either input fails the result, and the mapping is evaluated only after
            // the point succeeds.
            if (!point.TryGetValue(latestCurveValues, out pt) ||
                !matrix.TryGetValue(latestCurveValues, out mapping)) return TryGetHelper.Failed(out result);
            // For example, a translation by (3,2,0) maps a point at (1,1,0) to (4,3,0).
            result = mapping.Map(pt);
            return true;
        }
    }
}
