/*
 * Computes the displacement from one evaluated point to another and offers it as a Vector, as a
 * translation Matrix or as an IGeometryMapping. The two translation forms delegate to the Vector
 * overload, so all three succeed or fail together. The curve dependencies are those of both
 * points.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Sketch.DraggingOperations{
    public struct DistanceEvaluator : IDraggedCurveEvaluator<Vector>, IDraggedCurveEvaluator<Matrix>,
                                       IDraggedCurveEvaluator<IGeometryMapping> {
        readonly IDraggedCurveEvaluator<Point3D> start;
        readonly IDraggedCurveEvaluator<Point3D> end;
        public DistanceEvaluator(IDraggedCurveEvaluator<Point3D> start, IDraggedCurveEvaluator<Point3D> end) {
            this.start = start;
            this.end = end;
        }

        public ISketchCurve[] DependsOnCurves {
            get { return Walk.Over<ISketchCurve>(start.DependsOnCurves, end.DependsOnCurves).ToArray(); }
        }

        /// <summary>
        /// The IGeometryMapping form gives the same translation as the Matrix overload, for
        /// consumers such as MapPointEvaluator that take a mapping.
        /// </summary>
        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out IGeometryMapping result) {
            Vector vector;
            if (!TryGetValue(latestCurveValues, out vector)) return TryGetHelper.Failed(out result);
            result = Matrix.CreateTranslation(vector);
            return true;
        }

        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out Matrix result) {
            Vector vector;
            if (!TryGetValue(latestCurveValues, out vector)) return TryGetHelper.Failed(out result);
            result = Matrix.CreateTranslation(vector);
            return true;
        }

        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out Vector result) {
            Point3D a, b;
            if (!start.TryGetValue(latestCurveValues, out a) || !end.TryGetValue(latestCurveValues, out b))
                return TryGetHelper.Failed(out result);

            // The vector points from start to end. For example, start (1,0,0) and end (4,2,0) give
            // (3,2,0), so translating start by it lands on end.
            result = b - a;
            return true;
        }
    }
}
