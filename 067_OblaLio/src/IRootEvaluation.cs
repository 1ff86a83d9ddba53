/*
 * The root evaluation type, used as IEvalSpace.Parent, with a RemoveAttributes call for each
 * evaluation.
 */
namespace OblaLio
{
    public interface IRootEvaluation : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        void RemoveAttributes(IEvaluation evaluation);
    }
}
