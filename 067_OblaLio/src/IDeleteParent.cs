/*
 * Adds to an evaluation a Boolean hook, HandleChildDeletion, which is given the child IEvaluation.
 */
namespace OblaLio
{
    public interface IDeleteParent : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        bool HandleChildDeletion(IEvaluation child);
    }
}
