// Stand-in for the WPF syntax editor's view: the snapshot on screen, the selection (anchor and caret offsets that
// follow edits), the scroll position, words at the caret, and hit-test results.
using System;
using System.Windows;
using ActiproSoftware.Text;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    public interface IEditorViewScroller
    {
        void ScrollIntoView(TextPosition position, bool moveToMiddle);
    }

    public interface IEditorView
    {
        SyntaxEditor SyntaxEditor { get; }
        UIElement VisualElement { get; }
        IEditorViewSelection Selection { get; }
        ITextSnapshot CurrentSnapshot { get; }
        ITextSnapshotLine CurrentSnapshotLine { get; }
        IHighlightingStyleRegistry HighlightingStyleRegistry { get; }
        IEditorViewScroller Scroller { get; }
        string SelectedText { get; }
        int PositionToOffset(TextPosition position);
        TextPosition OffsetToPosition(int offset);
        string GetCurrentWordText();
        TextRange GetCurrentWordTextRange();
    }

    public interface IEditorViewSelection
    {
        int AnchorOffset { get; }
        int CaretOffset { get; }
        int StartOffset { get; }
        int EndOffset { get; }
        TextPosition StartPosition { get; }
        TextPosition EndPosition { get; }
        TextPosition CaretPosition { get; }
        TextRange TextRange { get; set; }
        TextSnapshotRange SnapshotRange { get; }
        void SelectRange(TextRange textRange);
        void SelectAll();
        void MoveToLineStart();
        void MoveToLineEnd();
        void MoveToDocumentStart();
        void MoveToDocumentEnd();
        void MoveLeft();
        void MoveRight();
        void MoveUp();
        void MoveDown();
    }

    public interface IEditorViewLine
    {
        int StartOffset { get; }
        int EndOffset { get; }
        TextPosition StartPosition { get; }
        ITextSnapshotLine SnapshotLine { get; }
    }

    public interface IEditorViewMargin
    {
        string Key { get; }
    }

    public enum HitTestResultType
    {
        None,
        Text,
        ViewMargin,
        ViewTextArea,
        ViewTextAreaOverCharacter
    }

    public interface IHitTestResult
    {
        HitTestResultType Type { get; }
        IEditorView View { get; }
        ITextSnapshot Snapshot { get; }
        int Offset { get; }
        TextPosition Position { get; }
        IEditorViewLine ViewLine { get; }
        IEditorViewMargin ViewMargin { get; }
    }

    internal sealed class EditorViewLine : IEditorViewLine
    {
        internal EditorViewLine(ITextSnapshotLine line)
        {
            SnapshotLine = line;
        }

        public ITextSnapshotLine SnapshotLine { get; }
        public int StartOffset => SnapshotLine.StartOffset;
        public int EndOffset => SnapshotLine.EndOffset;
        public TextPosition StartPosition => new TextPosition(SnapshotLine.Index, 0);
    }

    internal sealed class EditorViewMargin : IEditorViewMargin
    {
        internal EditorViewMargin(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }

    internal sealed class HitTestResult : IHitTestResult
    {
        internal HitTestResult(HitTestResultType type, IEditorView view, ITextSnapshot snapshot, int offset, IEditorViewLine viewLine, IEditorViewMargin margin)
        {
            Type = type;
            View = view;
            Snapshot = snapshot;
            Offset = offset;
            ViewLine = viewLine;
            ViewMargin = margin;
        }

        public HitTestResultType Type { get; }
        public IEditorView View { get; }
        public ITextSnapshot Snapshot { get; }
        public int Offset { get; }
        public TextPosition Position => Snapshot != null && Offset >= 0 ? Snapshot.OffsetToPosition(Offset) : TextPosition.Empty;
        public IEditorViewLine ViewLine { get; }
        public IEditorViewMargin ViewMargin { get; }
    }

    internal sealed class EditorView : IEditorView, IEditorViewScroller
    {
        private int _firstVisibleLine;

        internal EditorView(SyntaxEditor editor)
        {
            SyntaxEditor = editor;
            Selection = new EditorViewSelection(this);
        }

        public SyntaxEditor SyntaxEditor { get; }
        public UIElement VisualElement => SyntaxEditor;
        public IEditorViewSelection Selection { get; }
        public ITextSnapshot CurrentSnapshot => SyntaxEditor.Document?.CurrentSnapshot;
        public IHighlightingStyleRegistry HighlightingStyleRegistry => AmbientHighlightingStyleRegistry.Instance;
        public IEditorViewScroller Scroller => this;

        public ITextSnapshotLine CurrentSnapshotLine =>
            CurrentSnapshot?.Lines[CurrentSnapshot.OffsetToPosition(Selection.CaretOffset).Line];

        public string SelectedText => CurrentSnapshot?.GetSubstring(new TextRange(Selection.StartOffset, Selection.EndOffset));

        internal int FirstVisibleLine
        {
            get => _firstVisibleLine;
            set => _firstVisibleLine = Math.Max(0, Math.Min(value, (CurrentSnapshot?.Lines.Count ?? 1) - 1));
        }

        public int PositionToOffset(TextPosition position) => CurrentSnapshot?.PositionToOffset(position) ?? 0;

        public TextPosition OffsetToPosition(int offset) => CurrentSnapshot?.OffsetToPosition(offset) ?? TextPosition.Empty;

        /// <summary>The word at the caret, or the word that ends at the caret.</summary>
        public TextRange GetCurrentWordTextRange()
        {
            var snapshot = CurrentSnapshot;
            if (snapshot == null) return TextRange.Deleted;
            var caret = Selection.CaretOffset;
            var range = snapshot.GetWordTextRange(caret);
            if ((caret >= snapshot.Length || !range.Contains(caret) || char.IsWhiteSpace(snapshot.Text[caret])) && caret > 0)
            {
                var before = snapshot.GetWordTextRange(caret - 1);
                if (!char.IsWhiteSpace(snapshot.Text[caret - 1])) range = before;
            }
            return range;
        }

        public string GetCurrentWordText()
        {
            var range = GetCurrentWordTextRange();
            return range.IsDeleted ? null : CurrentSnapshot.GetSubstring(range);
        }

        public void ScrollIntoView(TextPosition position, bool moveToMiddle)
        {
            var visible = Math.Max(1, (int)(SyntaxEditor.ActualHeight / SyntaxEditor.LineHeight));
            if (moveToMiddle) FirstVisibleLine = position.Line - visible / 2;
            else if (position.Line < FirstVisibleLine) FirstVisibleLine = position.Line;
            else if (position.Line >= FirstVisibleLine + visible) FirstVisibleLine = position.Line - visible + 1;
            SyntaxEditor.InvalidateVisual();
        }

        internal void Reset() => ((EditorViewSelection)Selection).Set(0, 0, false);

        /// <summary>Carries the selection through a change of the document.</summary>
        internal void Follow(TextSnapshotChangedEventArgs e)
        {
            var selection = (EditorViewSelection)Selection;
            var range = new TextSnapshotRange(e.OldSnapshot, selection.AnchorOffset, selection.CaretOffset);
            var anchor = new TextSnapshotOffset(e.OldSnapshot, selection.AnchorOffset).TranslateTo(e.NewSnapshot, TextOffsetTrackingMode.Positive).Offset;
            var caret = new TextSnapshotOffset(e.OldSnapshot, selection.CaretOffset).TranslateTo(e.NewSnapshot, TextOffsetTrackingMode.Positive).Offset;
            selection.Set(anchor, caret, false);
        }
    }

    internal sealed class EditorViewSelection : IEditorViewSelection
    {
        private readonly EditorView _view;

        internal EditorViewSelection(EditorView view)
        {
            _view = view;
        }

        public int AnchorOffset { get; private set; }
        public int CaretOffset { get; private set; }
        public int StartOffset => Math.Min(AnchorOffset, CaretOffset);
        public int EndOffset => Math.Max(AnchorOffset, CaretOffset);
        public TextPosition StartPosition => _view.OffsetToPosition(StartOffset);
        public TextPosition EndPosition => _view.OffsetToPosition(EndOffset);
        public TextPosition CaretPosition => _view.OffsetToPosition(CaretOffset);
        public TextSnapshotRange SnapshotRange => new TextSnapshotRange(_view.CurrentSnapshot, TextRange);

        public TextRange TextRange
        {
            get => new TextRange(AnchorOffset, CaretOffset);
            set => SelectRange(value);
        }

        public void SelectRange(TextRange textRange)
        {
            if (textRange.IsDeleted) return;
            Set(textRange.StartOffset, textRange.EndOffset, true);
        }

        internal void Set(int anchor, int caret, bool raise)
        {
            var length = _view.CurrentSnapshot?.Length ?? 0;
            AnchorOffset = Math.Max(0, Math.Min(anchor, length));
            CaretOffset = Math.Max(0, Math.Min(caret, length));
            if (raise) _view.SyntaxEditor.RaiseSelectionChanged();
        }

        private void MoveTo(int offset) => Set(offset, offset, true);

        public void SelectAll() => Set(0, _view.CurrentSnapshot?.Length ?? 0, true);
        public void MoveToLineStart() => MoveTo(_view.CurrentSnapshotLine?.StartOffset ?? 0);
        public void MoveToLineEnd() => MoveTo(_view.CurrentSnapshotLine?.EndOffset ?? 0);
        public void MoveToDocumentStart() => MoveTo(0);
        public void MoveToDocumentEnd() => MoveTo(_view.CurrentSnapshot?.Length ?? 0);
        public void MoveLeft() => MoveTo(StartOffset == EndOffset ? CaretOffset - 1 : StartOffset);
        public void MoveRight() => MoveTo(StartOffset == EndOffset ? CaretOffset + 1 : EndOffset);
        public void MoveUp() => MoveLine(-1);
        public void MoveDown() => MoveLine(1);

        private void MoveLine(int delta)
        {
            var position = CaretPosition;
            var line = position.Line + delta;
            if (line < 0 || line >= (_view.CurrentSnapshot?.Lines.Count ?? 0)) return;
            MoveTo(_view.PositionToOffset(new TextPosition(line, position.Character)));
        }
    }
}
