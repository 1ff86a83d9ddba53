/*
 * Opens the note editor on a reference line's note when its tail handle is activated. Nothing
 * happens while a block, style painter, notes edit or project-to-solid tool is active, when the
 * selection is not exactly one item, while Control is held, or when the note is deleted. Otherwise
 * the note is made the single selection with selection validation suspended, and a NotesEditTool
 * in edit-only mode is started under the text of the CreateNote UI command.
 */
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    [Extension(typeof(ITailHandle))]
    internal class ReferenceLineTailHandleActivator : IToolActivator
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
            bool canActivate = InteractionWindow.ActiveWindow.RootContext.Preselection as ITailHandle != null;

            if (ModifierKeyHelper.IsPressed(Keys.Control))
                canActivate = false;

            if (canActivate)
            {
                var handle = InteractionWindow.ActiveWindow.RootContext.Preselection as ITailHandle;
                if (handle != null)
                {
                    var note = handle.Parent.Note;
                    // A deleted note is neither selected nor edited; activation just ends.
                    if (note.IsDeleted)
                        return;
                    // SetFlag holds SetSelectionCommand.SuspendValidation only for the duration of
                    // this using statement, so just this selection assignment runs with validation
                    // suspended.
                    using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
                        InteractionWindow.ActiveWindow.RootContext.SingleSelection = note;
                    SetToolCommand.Execute(InteractionWindow.ActiveWindow, new NotesEditTool(InteractionWindow.ActiveWindow, NotesEditToolMode.EditOnly), UICommandManager.Instance.GetUICommand("CreateNote").Text);
                }
            }
        }
    }
}
