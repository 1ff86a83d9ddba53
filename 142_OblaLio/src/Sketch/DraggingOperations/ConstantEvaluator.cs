/*
 * Evaluator that always yields the value it was built with and never fails, usable as a leaf in a
 * composed drag expression.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Sketch.DraggingOperations{
    public struct ConstantEvaluator<T> : IDraggedCurveEvaluator<T> {
        readonly T value;
        public ConstantEvaluator(T value) {
            this.value = value;
        }

        public ISketchCurve[] DependsOnCurves {
            // The list is empty, so a change to any curve leaves the result unaffected.
            get { return EmptyArray<ISketchCurve>.Default; }
        }

        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out T result) {
            result = value;
            return true;
        }
    }
}
