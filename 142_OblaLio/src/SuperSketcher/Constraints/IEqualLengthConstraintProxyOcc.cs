/*
 * Declares an occurrence of an equal length constraint proxy, joining it with the evaluation,
 * delete-state, moniker and occurrence interfaces in one type.
 */
using OblaLio.Geometry;
using OblaLio.Sketch;


namespace OblaLio.SuperSketcher.Constraints
{
    public interface IEqualLengthConstraintProxyOcc : IEqualLengthConstraintProxy, ISketchConstraintProxy, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IGenericConstraintProxy, IGenericSCProxy, IOccurrence<IEqualLengthConstraintProxy>, IOccurrence, IHasMoniker<IOccurrence>
    {
        IEqualLengthConstraintProxy Original { get; }

        IEqualLengthConstraintProxy Master { get; }
    }
}
