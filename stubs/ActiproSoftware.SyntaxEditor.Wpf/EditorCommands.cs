// Stand-in for the WPF syntax editor's edit commands: routed commands known by name, each carrying out one edit
// action on the editor that has the focus.
using System;
using System.Collections.Generic;
using System.Windows.Input;
using ActiproSoftware.Text;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Implementation
{
    public class EditActionCommand : RoutedCommand
    {
        private readonly Action<SyntaxEditor, object> _action;

        public EditActionCommand(string name, Action<SyntaxEditor, object> action) : base(name, typeof(SyntaxEditor))
        {
            _action = action;
        }

        internal void ExecuteOn(SyntaxEditor editor, object parameter) => _action(editor, parameter);
    }
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    public static class EditorCommands
    {
        private static readonly List<EditActionCommand> Commands = new List<EditActionCommand>
        {
            new EditActionCommand("MoveLeft", (e, p) => e.ActiveView.Selection.MoveLeft()),
            new EditActionCommand("MoveRight", (e, p) => e.ActiveView.Selection.MoveRight()),
            new EditActionCommand("MoveUp", (e, p) => e.ActiveView.Selection.MoveUp()),
            new EditActionCommand("MoveDown", (e, p) => e.ActiveView.Selection.MoveDown()),
            new EditActionCommand("MoveToLineStart", (e, p) => e.ActiveView.Selection.MoveToLineStart()),
            new EditActionCommand("MoveToLineEnd", (e, p) => e.ActiveView.Selection.MoveToLineEnd()),
            new EditActionCommand("MoveToDocumentStart", (e, p) => e.ActiveView.Selection.MoveToDocumentStart()),
            new EditActionCommand("MoveToDocumentEnd", (e, p) => e.ActiveView.Selection.MoveToDocumentEnd()),
            new EditActionCommand("SelectAll", (e, p) => e.ActiveView.Selection.SelectAll()),
            new EditActionCommand("InsertLineBreak", (e, p) => e.TypeText("\n")),
            new EditActionCommand("Backspace", (e, p) => Delete(e, -1)),
            new EditActionCommand("Delete", (e, p) => Delete(e, 1)),
            new EditActionCommand("Copy", (e, p) => e.CutCopy(false)),
            new EditActionCommand("Cut", (e, p) => e.CutCopy(true)),
            new EditActionCommand("Paste", (e, p) => e.Paste()),
            new EditActionCommand("Undo", (e, p) => e.Document?.UndoHistory.Undo()),
            new EditActionCommand("Redo", (e, p) => e.Document?.UndoHistory.Redo())
        };

        public static IEnumerable<EditActionCommand> GetAll() => Commands;

        /// <summary>Deletes the selection, or else the character before (-1) or after (1) the caret.</summary>
        private static void Delete(SyntaxEditor editor, int direction)
        {
            if (editor.IsReadOnly || editor.Document == null) return;
            var selection = editor.ActiveView.Selection;
            var range = selection.StartOffset != selection.EndOffset
                ? new TextRange(selection.StartOffset, selection.EndOffset)
                : direction < 0 ? new TextRange(selection.CaretOffset - 1, selection.CaretOffset) : new TextRange(selection.CaretOffset, selection.CaretOffset + 1);
            if (range.FirstOffset < 0 || range.LastOffset > editor.Document.CurrentSnapshot.Length) return;
            editor.Document.DeleteText(TextChangeTypes.Delete, range);
        }
    }
}
