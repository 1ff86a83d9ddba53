/*
 * Handles a click on an evaluation in the tree, returning a bool.
 */
using OblaLio;

namespace OblaLio.UserInterface
{
    public interface ITreeHandler
    {
        bool TreeClicked(IEvaluation obj);
    }
}
