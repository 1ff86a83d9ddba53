/*
 * Opens the note editor on a hole table's note when its axis label handle is activated. Nothing
 * happens while a block, style painter, notes edit or project-to-solid tool is active, when the
 * selection is not exactly one item, or while Control is held. Otherwise the preselected handle's
 * parent hole table has its note made the single selection, and a NotesEditTool in edit-only mode
 * is started under the text of the CreateNote UI command.
 */
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IHoleTableAxisLabelHandle))]
    internal class HoleTableAxisLabelHandleActivator : IToolActivator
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

            if (InteractionWindow.ActiveWindow.ActiveTool is CreateBlockTool || InteractionWindow.ActiveWindow.ActiveTool is StylePainterTool ||
                InteractionWindow.ActiveWindow.ActiveTool is NotesEditTool || InteractionWindow.ActiveWindow.ActiveTool is ProjectToSolidTool)
                return;

            if (InteractionWindow.ActiveWindow.RootContext.Selection.Count != 1)
                return;

            // The decision rests on the preselection, the item under the cursor, not on the one
            // selected item.
            bool canActivate = InteractionWindow.ActiveWindow.RootContext.Preselection as IHoleTableAxisLabelHandle != null;

            if (ModifierKeyHelper.IsPressed(Keys.Control))
                canActivate = false;

            if (canActivate)
            {
                var handle = InteractionWindow.ActiveWindow.RootContext.Preselection as IHoleTableAxisLabelHandle;
                if (handle != null)
                {
                    var holeTable = handle.Parent;
                    // The note becomes the single selection before the NotesEditTool is created
                    // and set.
                    InteractionWindow.ActiveWindow.RootContext.SingleSelection = holeTable.Note;
                    SetToolCommand.Execute(InteractionWindow.ActiveWindow, new NotesEditTool(InteractionWindow.ActiveWindow, NotesEditToolMode.EditOnly), UICommandManager.Instance.GetUICommand("CreateNote").Text);
                }                
            }
        }
    }
}
