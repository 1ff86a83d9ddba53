/*
 * Filters an evaluated matrix. A translation has the component of its translation vector along a
 * given direction removed, and any other matrix passes through unchanged.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Sketch.DraggingOperations{
    struct RemoveVectorComponentEvaluator : IDraggedCurveEvaluator<Matrix> {
        readonly IDraggedCurveEvaluator<Matrix> matrix;
        readonly Direction component;
        public RemoveVectorComponentEvaluator(IDraggedCurveEvaluator<Matrix> matrix, Direction component) {
            this.matrix = matrix;
            this.component = component;
        }

        public ISketchCurve[] DependsOnCurves {
            // Depends on exactly the curves of the wrapped matrix evaluator.
            get { return matrix.DependsOnCurves; }
        }

        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out Matrix result) {
            Matrix matrix;
            if (!this.matrix.TryGetValue(latestCurveValues, out matrix)) return TryGetHelper.Failed(out result);
            // A matrix that is not a translation is returned as evaluated, and only a translation
            // is rebuilt from its filtered vector.
            if (!matrix.IsTranslation(false)) {
                result = matrix;
                return true;
            }

            result = Matrix.CreateTranslation(matrix.Translation.RemoveComponent(component));
            return true;
        }
    }
}
