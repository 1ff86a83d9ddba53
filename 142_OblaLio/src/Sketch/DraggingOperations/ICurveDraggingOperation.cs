/*
 * Contracts for dragging sketch curves. A dragging operation is an evaluator whose value is a list
 * of trimmed curves, computed from each sketch curve's latest trimmed curve.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Sketch.DraggingOperations
{
    public interface IDraggedCurveEvaluator<T>
    {
        ISketchCurve[] DependsOnCurves { get; }

        bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues,
            out T result);
    }

    public interface ICurveDraggingOperation : IDraggedCurveEvaluator<IList<ITrimmedCurve>>
    {
        IList<ISketchCurve> AffectedCurves { get; }

        IGeometryMapping GetPointMapping(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues);
    }
}
