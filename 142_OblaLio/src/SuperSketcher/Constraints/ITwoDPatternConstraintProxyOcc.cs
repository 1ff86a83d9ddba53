/*
 * Declares an occurrence of an ITwoDPatternConstraintProxy, joining it with the evaluation,
 * delete-state, moniker, generic constraint and occurrence interfaces in one type.
 */
using OblaLio.Geometry;
using OblaLio.Sketch;


namespace OblaLio.SuperSketcher.Constraints
{
    public interface ITwoDPatternConstraintProxyOcc : ITwoDPatternConstraintProxy, ISketchConstraintProxy, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IGenericConstraintProxy, IGenericSCProxy, IOccurrence<ITwoDPatternConstraintProxy>, IOccurrence, IHasMoniker<IOccurrence>
    {
        ITwoDPatternConstraintProxy Original { get; }

        ITwoDPatternConstraintProxy Master { get; }
    }
}
