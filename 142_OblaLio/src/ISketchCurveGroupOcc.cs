/*
 * Declares an occurrence of a sketch curve group that can be used as an ISketchCurveGroup itself
 * and as an evaluation occurrence.
 */
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio
{
    /// <summary>
    ///     An occurrence of <see cref="ISketchCurveGroup" />
    /// </summary>
    public interface ISketchCurveGroupOcc : ISketchCurveGroup, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISketchCurveGroup>, IHasOccurrenceVisibility, IHasVisibility, IUsesVisualOverrides, ISelectionGroupProxy, IHasName, IBounded, IHasLayer, IHasMasterVisibility, IOccurrence<ISketchCurveGroup>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation> {
        
        /// <summary>
        /// Original and Master are both typed as ISketchCurveGroup, so group members such as
        /// SketchCurves and Definition are available directly.
        /// </summary>
        ISketchCurveGroup Original { get; }
        
        ISketchCurveGroup Master { get; }
    }
}
