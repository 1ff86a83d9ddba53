/*
 * Starts the table edit tool when a table is activated, unless Control is held, a TableEditTool is
 * already active, the selection is not exactly one item, or the preselection is not a table.
 */
using System.Linq;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    [Extension(typeof(ITable))]
    internal class TableToolActivator : IToolActivator
    {
        public static bool Enabled = true;

        public bool IsEnabled
        {
            get
            {
                return Enabled;
            }
        }

        public bool AllowMultipleSelection
        {
            get { return true; }
        }

        public void Activate(SelectionEventArgs eventArgs)
        {
            if (!IsEnabled)
                return;

            if (ModifierKeyHelper.IsPressed(Keys.Control))
                return;

            if (InteractionWindow.ActiveWindow.ActiveTool as TableEditTool == null
                && InteractionWindow.ActiveWindow.RootContext.Selection.Count == 1
                && InteractionWindow.ActiveWindow.RootContext.Preselection as ITable != null)
            {
                // Under the transform tool, a table that was not in the previous selection does
                // not start editing; when OldSelection is null the check is skipped and editing
                // starts.
                if (InteractionWindow.ActiveWindow.ActiveTool is TransformTool)
                {
                    var oldSelection = eventArgs.OldSelection;
                    if (oldSelection != null)
                    {
                        // Entries of OldSelection are compared through their Target, not as
                        // themselves.
                        if (!oldSelection.Select(p => p.Target).Contains(InteractionWindow.ActiveWindow.RootContext.Preselection))
                            return;
                    }                
                }
                var tool = new TableEditTool(InteractionWindow.ActiveWindow, false);
                SetToolCommand.Execute(InteractionWindow.ActiveWindow, tool);
            }
        }
    }
}
