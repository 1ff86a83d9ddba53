// Stand-in for the WPF syntax editor control: holds a document, shows its text (drawn line by line with a caret and
// an indicator margin), edits it from typed text, keys and commands, keeps a selection, raises the document and
// selection events, and hands text changes and mouse input to the language's services.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Analysis;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    /// <summary>A language service told about document text changes in an editor.</summary>
    public interface IEditorDocumentTextChangeEventSink
    {
        void NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e);
        void NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e);
    }

    /// <summary>A language service told about selection changes in a view.</summary>
    public interface IEditorViewSelectionChangeEventSink
    {
        void NotifySelectionChanged(IEditorView view, EditorViewSelectionEventArgs e);
    }

    public interface IEditorViewMouseInputEventSink
    {
        void NotifyMouseDown(IEditorView view, MouseButtonEventArgs e);
        void NotifyMouseEnter(IEditorView view, MouseEventArgs e);
        void NotifyMouseHover(IEditorView view, MouseEventArgs e);
        void NotifyMouseLeave(IEditorView view, MouseEventArgs e);
        void NotifyMouseMove(IEditorView view, MouseEventArgs e);
        void NotifyMouseUp(IEditorView view, MouseButtonEventArgs e);
        void NotifyMouseWheel(IEditorView view, MouseWheelEventArgs e);
    }

    public class EditorSnapshotChangingEventArgs : TextSnapshotChangingEventArgs
    {
        public EditorSnapshotChangingEventArgs(TextSnapshotChangingEventArgs e) : base(e.OldSnapshot, e.TextChange, e.TypedText) { }
    }

    public class EditorSnapshotChangedEventArgs : TextSnapshotChangedEventArgs
    {
        public EditorSnapshotChangedEventArgs(TextSnapshotChangedEventArgs e) : base(e.OldSnapshot, e.NewSnapshot, e.TextChange, e.TypedText) { }
    }

    public class EditorDocumentChangedEventArgs : EventArgs
    {
        public EditorDocumentChangedEventArgs(IEditorDocument oldValue, IEditorDocument newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public IEditorDocument OldValue { get; }
        public IEditorDocument NewValue { get; }
    }

    public class EditorViewSelectionEventArgs : EventArgs
    {
        public EditorViewSelectionEventArgs(IEditorView view)
        {
            View = view;
        }

        public IEditorView View { get; }
    }

    public class SyntaxEditor : Control
    {
        internal const double MarginWidth = 16;
        private IEditorDocument _document;

        static SyntaxEditor()
        {
            FocusableProperty.OverrideMetadata(typeof(SyntaxEditor), new FrameworkPropertyMetadata(true));
        }

        public SyntaxEditor()
        {
            ActiveView = new EditorView(this);
            IntelliPrompt = new IntelliPromptManager();
            FontFamily = new FontFamily("Consolas");
            FontSize = 13;
            Background = Brushes.White;
            Foreground = Brushes.Black;
            foreach (var command in EditorCommands.GetAll())
                CommandBindings.Add(new CommandBinding(command, (s, e) => command.ExecuteOn(this, e.Parameter)));
            Document = new EditorDocument();
        }

        public IEditorView ActiveView { get; }
        public IntelliPromptManager IntelliPrompt { get; }
        public bool IsMultiLine { get; set; } = true;
        public bool IsReadOnly { get; set; }
        public bool AreLineModificationMarksVisible { get; set; } = true;
        public bool IsMouseWheelZoomEnabled { get; set; }
        public double ZoomLevelIncrement { get; set; } = 0.1;
        public double ZoomLevel { get; set; } = 1.0;

        public IEditorDocument Document
        {
            get => _document;
            set
            {
                if (ReferenceEquals(_document, value)) return;
                var old = _document;
                if (old != null)
                {
                    old.TextChanging -= OnDocumentTextChanging;
                    old.TextChanged -= OnDocumentTextChanged;
                }
                _document = value;
                if (value != null)
                {
                    value.TextChanging += OnDocumentTextChanging;
                    value.TextChanged += OnDocumentTextChanged;
                }
                ((EditorView)ActiveView).Reset();
                DocumentChanged?.Invoke(this, new EditorDocumentChangedEventArgs(old, value));
                InvalidateVisual();
            }
        }

        public event EventHandler<EditorDocumentChangedEventArgs> DocumentChanged;
        public event EventHandler<EditorSnapshotChangingEventArgs> DocumentTextChanging;
        public event EventHandler<EditorSnapshotChangedEventArgs> DocumentTextChanged;
        public event EventHandler<EditorViewSelectionEventArgs> ViewSelectionChanged;

        private IEnumerable<T> Services<T>() where T : class =>
            Document?.Language?.GetServices<T>() ?? Enumerable.Empty<T>();

        private void OnDocumentTextChanging(object sender, TextSnapshotChangingEventArgs e)
        {
            var args = new EditorSnapshotChangingEventArgs(e);
            DocumentTextChanging?.Invoke(this, args);
            foreach (var sink in Services<IEditorDocumentTextChangeEventSink>()) sink.NotifyDocumentTextChanging(this, args);
            e.Cancel = args.Cancel;
        }

        private void OnDocumentTextChanged(object sender, TextSnapshotChangedEventArgs e)
        {
            ((EditorView)ActiveView).Follow(e);
            var args = new EditorSnapshotChangedEventArgs(e);
            DocumentTextChanged?.Invoke(this, args);
            foreach (var sink in Services<IEditorDocumentTextChangeEventSink>()) sink.NotifyDocumentTextChanged(this, args);
            InvalidateVisual();
        }

        internal void RaiseSelectionChanged()
        {
            var args = new EditorViewSelectionEventArgs(ActiveView);
            ViewSelectionChanged?.Invoke(this, args);
            foreach (var sink in Services<IEditorViewSelectionChangeEventSink>()) sink.NotifySelectionChanged(ActiveView, args);
            InvalidateVisual();
        }

        /// <summary>Replaces the selection with typed text; an opened delimiter gets its end delimiter behind the caret.</summary>
        internal void TypeText(string text)
        {
            if (IsReadOnly || Document == null || string.IsNullOrEmpty(text)) return;
            if (!IsMultiLine && (text.Contains("\n") || text.Contains("\r"))) return;
            var selection = ActiveView.Selection;
            var start = selection.StartOffset;
            if (!((TextDocument)Document).TypeText(new TextRange(start, selection.EndOffset), text)) return;
            if (text.Length != 1) return;
            var end = Services<IDelimiterAutoCompleter>().Select(a => a.GetEndDelimiter(new TextSnapshotOffset(Document.CurrentSnapshot, start), text[0]))
                .FirstOrDefault(d => d != null);
            if (end == null) return;
            var caret = selection.StartOffset;
            if (Document.InsertText(TextChangeTypes.AutoComplete, caret, end)) selection.TextRange = new TextRange(caret);
        }

        protected virtual void OnCutCopyDrag(CutCopyDragEventArgs e) { }

        protected virtual void OnPasteDragDrop(PasteDragDropEventArgs e) { }

        internal void CutCopy(bool cut)
        {
            var selection = ActiveView.Selection;
            if (selection.StartOffset == selection.EndOffset) return;
            var data = new DataObject(DataFormats.UnicodeText, ActiveView.SelectedText);
            var args = new CutCopyDragEventArgs(cut ? CutCopyDragAction.Cut : CutCopyDragAction.Copy, new DataStore(data));
            OnCutCopyDrag(args);
            if (args.Handled) return;
            Clipboard.SetDataObject(data);
            if (cut) Document.DeleteText(TextChangeTypes.Delete, selection.TextRange);
        }

        internal void Paste()
        {
            var data = Clipboard.GetDataObject();
            var args = new PasteDragDropEventArgs(PasteDragDropAction.Insert, new DataStore(data as DataObject ?? new DataObject()),
                data?.GetData(DataFormats.UnicodeText) as string);
            OnPasteDragDrop(args);
            if (!string.IsNullOrEmpty(args.Text))
                Document.ReplaceText(TextChangeTypes.Paste, ActiveView.Selection.TextRange, args.Text);
        }

        public IHitTestResult HitTest(Point point)
        {
            var view = (EditorView)ActiveView;
            var snapshot = view.CurrentSnapshot;
            var line = view.FirstVisibleLine + (int)Math.Floor(point.Y / LineHeight);
            if (snapshot == null || line < 0 || line >= snapshot.Lines.Count)
                return new HitTestResult(HitTestResultType.None, view, snapshot, -1, null, null);
            var viewLine = new EditorViewLine(snapshot.Lines[line]);
            if (point.X < MarginWidth)
                return new HitTestResult(HitTestResultType.ViewMargin, view, snapshot, viewLine.StartOffset, viewLine, new EditorViewMargin("Indicator"));
            var character = (int)Math.Floor((point.X - MarginWidth) / CharWidth);
            var over = character < snapshot.Lines[line].Length;
            var offset = snapshot.Lines[line].StartOffset + Math.Min(character, snapshot.Lines[line].Length);
            return new HitTestResult(over ? HitTestResultType.ViewTextAreaOverCharacter : HitTestResultType.ViewTextArea, view, snapshot, offset, viewLine, null);
        }

        internal double LineHeight => FontSize * ZoomLevel * 1.3;
        private double CharWidth => Measure("x").WidthIncludingTrailingWhitespace;

        private FormattedText Measure(string text) =>
            new FormattedText(text, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, new Typeface(FontFamily.Source),
                FontSize * ZoomLevel, Foreground ?? Brushes.Black, 1.0);

        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawRectangle(Background ?? Brushes.White, null, new Rect(RenderSize));
            var snapshot = ActiveView.CurrentSnapshot;
            if (snapshot == null) return;
            var view = (EditorView)ActiveView;
            var caret = snapshot.OffsetToPosition(view.Selection.CaretOffset);
            for (var i = view.FirstVisibleLine; i < snapshot.Lines.Count; i++)
            {
                var y = (i - view.FirstVisibleLine) * LineHeight;
                if (y > RenderSize.Height) break;
                drawingContext.DrawText(Measure(snapshot.Lines[i].Text), new Point(MarginWidth, y));
                if (i == caret.Line && IsKeyboardFocused)
                {
                    var x = MarginWidth + Measure(snapshot.Lines[i].Text.Substring(0, caret.Character)).WidthIncludingTrailingWhitespace;
                    drawingContext.DrawLine(new Pen(Foreground ?? Brushes.Black, 1), new Point(x, y), new Point(x, y + LineHeight));
                }
            }
        }

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            base.OnTextInput(e);
            if (e.Handled || string.IsNullOrEmpty(e.Text) || char.IsControl(e.Text[0])) return;
            TypeText(e.Text);
            e.Handled = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            var ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
            string name = null;
            switch (e.Key)
            {
                case Key.Enter: name = "InsertLineBreak"; break;
                case Key.Back: name = "Backspace"; break;
                case Key.Delete: name = "Delete"; break;
                case Key.Left: name = "MoveLeft"; break;
                case Key.Right: name = "MoveRight"; break;
                case Key.Up: name = "MoveUp"; break;
                case Key.Down: name = "MoveDown"; break;
                case Key.Home: name = ctrl ? "MoveToDocumentStart" : "MoveToLineStart"; break;
                case Key.End: name = ctrl ? "MoveToDocumentEnd" : "MoveToLineEnd"; break;
                case Key.Tab: TypeText("\t"); e.Handled = true; return;
                case Key.A when ctrl: name = "SelectAll"; break;
                case Key.C when ctrl: name = "Copy"; break;
                case Key.X when ctrl: name = "Cut"; break;
                case Key.V when ctrl: name = "Paste"; break;
                case Key.Z when ctrl: name = "Undo"; break;
                case Key.Y when ctrl: name = "Redo"; break;
            }
            if (name == null) return;
            EditorCommands.GetAll().First(c => c.Name == name).ExecuteOn(this, null);
            e.Handled = true;
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            foreach (var sink in Services<IEditorViewMouseInputEventSink>()) sink.NotifyMouseDown(ActiveView, e);
            if (e.Handled) return;
            var hit = HitTest(e.GetPosition(this));
            if (hit.Type == HitTestResultType.ViewTextArea || hit.Type == HitTestResultType.ViewTextAreaOverCharacter)
                ActiveView.Selection.TextRange = new TextRange(hit.Offset);
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            foreach (var sink in Services<IEditorViewMouseInputEventSink>()) sink.NotifyMouseWheel(ActiveView, e);
            if (e.Handled) return;
            if (IsMouseWheelZoomEnabled && (Keyboard.Modifiers & ModifierKeys.Control) != 0)
                ZoomLevel = Math.Max(0.2, ZoomLevel + Math.Sign(e.Delta) * ZoomLevelIncrement);
            else
                ((EditorView)ActiveView).FirstVisibleLine -= Math.Sign(e.Delta) * 3;
            InvalidateVisual();
            e.Handled = true;
        }
    }
}
