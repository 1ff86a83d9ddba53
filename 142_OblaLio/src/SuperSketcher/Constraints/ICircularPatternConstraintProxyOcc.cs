/*
 * Declares an occurrence of a circular pattern constraint proxy, joining it with the evaluation,
 * delete-state, moniker and occurrence interfaces in one type.
 */
using OblaLio.Geometry;
using OblaLio.Sketch;


namespace OblaLio.SuperSketcher.Constraints
{
    public interface ICircularPatternConstraintProxyOcc : ICircularPatternConstraintProxy, ISketchConstraintProxy, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IGenericConstraintProxy, IGenericSCProxy, IOccurrence<ICircularPatternConstraintProxy>, IOccurrence, IHasMoniker<IOccurrence>
    {
        ICircularPatternConstraintProxy Original { get; }

        ICircularPatternConstraintProxy Master { get; }
    }
}
