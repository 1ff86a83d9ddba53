/*
 * Declares an occurrence of an IOneDPatternConstraintProxy, joining it with the evaluation,
 * delete-state, moniker, generic constraint and occurrence interfaces in one type.
 */
using OblaLio.Geometry;
using OblaLio.Sketch;


namespace OblaLio.SuperSketcher.Constraints
{
    public interface IOneDPatternConstraintProxyOcc : IOneDPatternConstraintProxy, ISketchConstraintProxy, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IGenericConstraintProxy, IGenericSCProxy, IOccurrence<IOneDPatternConstraintProxy>, IOccurrence, IHasMoniker<IOccurrence>
    {
        IOneDPatternConstraintProxy Original { get; }

        IOneDPatternConstraintProxy Master { get; }
    }
}
