using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ScriptEditorControls.ActiproExtensions;
using ScriptEditorControls.HelperTypes;
using ScriptFoundation.Commands;
using Xunit;

namespace OblaLio.Tests.Editor
{
    /// <summary>
    /// The script editor's document hands its view model a ScriptSnapshot of the text after every change
    /// (CustomSyntaxEditorBase.OnDocumentTextChanged); a text command goes into the document with the change
    /// type of its insert type (CustomSyntaxEditorBase.TextChange). The window itself is WPF, so the document
    /// is driven here as the editor drives it.
    /// </summary>
    public class ScriptSnapshotTests
    {
        [Fact]
        public void AnEditIsKeptInTheSnapshotAndUndoBringsBackTheOldText()
        {
            var document = new EditorDocument();
            document.SetText("x = 1\ny = 2");
            ScriptSnapshot snapshot = null;
            document.TextChanged += (sender, e) => snapshot = new ScriptSnapshot(document.CurrentSnapshot, e.TextChange);

            Assert.True(document.InsertText(InsertTextType.None.GetInternal(), 5, "0"));

            Assert.Equal("x = 10\r\ny = 2", snapshot.GetText());
            Assert.Equal("Typing", snapshot.ChangeType);
            var operation = Assert.Single(snapshot.TextOperations);
            Assert.Equal("0", operation.InsertedText);
            Assert.Equal(1, operation.StartPosition.Line);
            Assert.Equal(6, operation.StartPosition.LineOffset);
            var span = snapshot.GetVersionChangeSpan(out bool lineNumberChanged);
            Assert.False(lineNumberChanged);
            Assert.Equal(7, span.End.LineOffset);

            Assert.True(document.UndoHistory.Undo());

            Assert.Equal("Undo", snapshot.ChangeType);
            Assert.Equal("x = 1\r\ny = 2", snapshot.GetText());
            Assert.True(snapshot.TryGetLineText(2, out string secondLine));
            Assert.Equal("y = 2", secondLine);
        }

        [Fact]
        public void TheWordAtTheCaretOnASecondLineIsTheWordThere()
        {
            var document = new EditorDocument();
            document.SetText("x = 1\nfoo.bar");

            var word = LocationHelper.GetCurrentWord(document.CurrentSnapshot, 12, false);

            Assert.Equal("bar", word.Item1);
            Assert.Equal(10, word.Item2.StartOffset);
            Assert.Equal(13, word.Item2.EndOffset);
        }
    }
}
