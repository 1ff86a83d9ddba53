/*
 * Combines two dragged-curve evaluators through a two-argument function, so that small evaluators
 * can be composed into larger ones with a result of any type.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Sketch.DraggingOperations{
    struct BinaryEvaluator<T, Ta, Tb> : IDraggedCurveEvaluator<T> {
        public delegate T BinaryOperation(Ta a, Tb b);

        readonly IDraggedCurveEvaluator<Ta> first;
        readonly IDraggedCurveEvaluator<Tb> second;
        readonly BinaryOperation operation;
        public BinaryEvaluator(IDraggedCurveEvaluator<Ta> first, IDraggedCurveEvaluator<Tb> second,
                               BinaryOperation operation) {
            this.first = first;
            this.second = second;
            this.operation = operation;
        }

        public ISketchCurve[] DependsOnCurves {
            // Collects the curves that both inputs depend on, taking those of first and then those
            // of second.
            get { return Walk.Over<ISketchCurve>(first.DependsOnCurves, second.DependsOnCurves).ToArray(); }
        }

        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out T result) {
            Ta a;
            Tb b;
            // Fails as soon as either input fails, and second is not evaluated when first has
            // already failed. operation runs only once both values exist.
            if (!first.TryGetValue(latestCurveValues, out a) ||
                !second.TryGetValue(latestCurveValues, out b)) return TryGetHelper.Failed(out result);
            result = operation(a, b);
            return true;
        }
    }
}
