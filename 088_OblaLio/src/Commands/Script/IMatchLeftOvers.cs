/*
 * Combines with another instance, resolves against binding info into a new instance, takes a
 * replay key refinement and reports whether it is empty.
 */
using OblaLio.UserInterface;

namespace OblaLio.Commands.Script
{
    public interface IMatchLeftOvers
    {
        void Combine(IMatchLeftOvers other);
        IMatchLeftOvers Resolve(IEvalBindingInfo bindingInfo);

        void SetKeyRefinement(IProgenitorReplayKey key);

        bool IsEmpty();
    }
}
