/*
 * Adds double-click and triple-click handlers, each returning a flag, to an interaction handler.
 */
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    public interface IMultipleClickInteractionHandler : IInteractionHandler, IDrag
    {
        bool DoubleClick(MouseEventArgs e);
        bool TripleClick(MouseEventArgs e);
    }
}
