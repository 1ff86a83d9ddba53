/*
 * Tree control that postpones a selection-change action. Subscribing stores one handler plus a
 * snapshot of the active window's selection. ProcessPostponedSelectionChange runs it once on that
 * snapshot and clears both.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using OblaLio.Ribbon;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class PowerSelectionTree : JournalAdvTree
    {
        public delegate void ActionWithSelection(IEnumerable<IEvaluation> selection);
        public event ActionWithSelection ProcessSelectionChange
        {
            add
            {
                // Only one handler is kept, so a new subscription replaces the previous one.
                if (action != null)
                    action = null;

                action += value;
                // The selection is copied at subscribe time, so later changes are not seen by the
                // handler.
                selection = new List<IEvaluation>(InteractionWindow.ActiveWindow.RootContext.Selection);
            }
            remove
            {
                // Removing clears any stored handler, not only the one passed in.
                action = null;
                selection = null;
            }
        }

        private List<IEvaluation> selection;
        private ActionWithSelection action;

        public PowerSelectionTree()
        {
            this.Initialize(this.GetType().Name);
        }

        public void ProcessPostponedSelectionChange()
        {
            action?.Invoke(selection);
            // Cleared after the call, so each subscription fires at most once.
            action = null;
            selection = null;
        }
    }
}
