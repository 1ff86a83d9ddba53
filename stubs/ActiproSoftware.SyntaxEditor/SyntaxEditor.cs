// Stand-in for the Windows Forms syntax editor control: holds a document, draws its lines with a caret, edits it
// from typed keys (raising key typing/typed and the document events), keeps a view with a selection, raises the
// mouse, selection, IntelliPrompt and snippet events, and runs the edit commands of its command links.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor.Commands;
using ActiproSoftware.WinUICore.Commands;
using ActiproSoftware.WinUICore.Input;

namespace ActiproSoftware.SyntaxEditor
{
    public enum SyntaxEditorHitTestTarget
    {
        None,
        IndicatorMargin,
        LineNumberMargin,
        TextArea
    }

    public enum PasteDragDropSource
    {
        Paste,
        DragEnter,
        DragOver,
        DragDrop
    }

    public class HitTestResult
    {
        internal HitTestResult(SyntaxEditorHitTestTarget target, int displayLineIndex, int offset, DocumentLine documentLine, DocumentPosition editPosition)
        {
            Target = target;
            DisplayLineIndex = displayLineIndex;
            Offset = offset;
            DocumentLine = documentLine;
            EditPosition = editPosition;
        }

        public SyntaxEditorHitTestTarget Target { get; }
        public int DisplayLineIndex { get; }
        public int Offset { get; }
        public DocumentLine DocumentLine { get; }
        public DocumentPosition EditPosition { get; }
    }

    public class EditorViewMouseEventArgs : MouseEventArgs
    {
        public EditorViewMouseEventArgs(MouseEventArgs e, HitTestResult hitTestResult) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            HitTestResult = hitTestResult;
        }

        public HitTestResult HitTestResult { get; }
        public string ToolTipText { get; set; }
    }

    public class SelectionEventArgs : EventArgs
    {
        public SelectionEventArgs(DocumentPosition lastCaretDocumentPosition, DocumentPosition caretDocumentPosition)
        {
            LastCaretDocumentPosition = lastCaretDocumentPosition;
            CaretDocumentPosition = caretDocumentPosition;
        }

        public DocumentPosition LastCaretDocumentPosition { get; }
        public DocumentPosition CaretDocumentPosition { get; }
    }

    public class KeyTypingEventArgs : CancelEventArgs
    {
        public KeyTypingEventArgs(char keyChar, Keys keyData)
        {
            KeyChar = keyChar;
            KeyData = keyData;
        }

        public char KeyChar { get; }
        public Keys KeyData { get; }
    }

    public class KeyTypedEventArgs : CancelEventArgs
    {
        public KeyTypedEventArgs(char keyChar, Keys keyData)
        {
            KeyChar = keyChar;
            KeyData = keyData;
        }

        public char KeyChar { get; }
        public Keys KeyData { get; }
    }

    public class CodeSnippetEventArgs : CancelEventArgs
    {
        public CodeSnippetEventArgs(CodeSnippet codeSnippet)
        {
            CodeSnippet = codeSnippet;
            CodeText = codeSnippet?.CodeText;
        }

        public CodeSnippet CodeSnippet { get; }

        /// <summary>The code that will be inserted; a handler may rewrite it.</summary>
        public string CodeText { get; set; }
    }

    public class CodeSnippetFieldEventArgs : CodeSnippetEventArgs
    {
        public CodeSnippetFieldEventArgs(CodeSnippet codeSnippet, string declarationId) : base(codeSnippet)
        {
            DeclarationID = declarationId;
        }

        public string DeclarationID { get; }
    }

    public class PasteDragDropEventArgs : EventArgs
    {
        public PasteDragDropEventArgs(PasteDragDropSource source, string text)
        {
            Source = source;
            Text = text;
        }

        public PasteDragDropSource Source { get; }
        public string Text { get; set; }
    }

    public class TriggerEventArgs : EventArgs
    {
        public TriggerEventArgs(string triggerKey)
        {
            TriggerKey = triggerKey;
        }

        public string TriggerKey { get; }
    }

    public class Caret
    {
        private readonly SyntaxEditor _editor;

        internal Caret(SyntaxEditor editor)
        {
            _editor = editor;
        }

        public int Offset
        {
            get => _editor.SelectedView.Selection.EndOffset;
            set => _editor.SelectedView.Selection.TextRange = new TextRange(value);
        }

        public DocumentPosition DocumentPosition => _editor.Document.OffsetToPosition(Offset);
    }

    /// <summary>The selection of a view: an anchor (StartOffset) and a caret (EndOffset).</summary>
    public class Selection
    {
        private readonly SyntaxEditor _editor;
        private int _start;
        private int _end;

        internal Selection(SyntaxEditor editor)
        {
            _editor = editor;
        }

        private Document Document => _editor.Document;

        public int StartOffset
        {
            get => _start;
            set => Set(value, _end);
        }

        public int EndOffset
        {
            get => _end;
            set => Set(_start, value);
        }

        public TextRange TextRange
        {
            get => new TextRange(_start, _end);
            set => Set(value.StartOffset, value.EndOffset);
        }

        public DocumentPosition StartEditPosition => Document.OffsetToPosition(_start);
        public DocumentPosition EndEditPosition => Document.OffsetToPosition(_end);
        public DocumentPositionRange EditPositionRange => new DocumentPositionRange(StartEditPosition, EndEditPosition);

        public void MoveLeft() => Set(Math.Max(0, _end - 1), Math.Max(0, _end - 1));
        public void MoveRight() => Set(_end + 1, _end + 1);
        public void SelectLeft() => Set(_start, Math.Max(0, _end - 1));
        public void MoveToDocumentEnd() => Set(Document.Length, Document.Length);
        public void MoveToDocumentStart() => Set(0, 0);
        public void MoveToLineEnd() => MoveTo(Document.Lines[EndEditPosition.Line].EndOffset);
        public void MoveToLineStart() => MoveTo(Document.Lines[EndEditPosition.Line].StartOffset);

        public void SelectToLineStartAfterIndentation()
        {
            var line = Document.Lines[EndEditPosition.Line];
            var indent = line.Text.Length - line.Text.TrimStart().Length;
            Set(_end, line.StartOffset + indent);
        }

        private void MoveTo(int offset) => Set(offset, offset);

        internal void Set(int start, int end)
        {
            var last = Document.OffsetToPosition(_end);
            _start = Math.Max(0, Math.Min(start, Document.Length));
            _end = Math.Max(0, Math.Min(end, Document.Length));
            _editor.RaiseSelectionChanged(new SelectionEventArgs(last, Document.OffsetToPosition(_end)));
        }

        internal void Follow(DocumentModification modification)
        {
            var delta = modification.InsertedText.Length - modification.DeletedText.Length;
            var end = modification.StartOffset + modification.DeletedText.Length;
            int Map(int offset) => offset < modification.StartOffset ? offset : offset >= end ? offset + delta : modification.StartOffset + modification.InsertedText.Length;
            _start = Math.Min(Map(_start), Document.Length);
            _end = Math.Min(Map(_end), Document.Length);
        }
    }

    public class DisplayLine
    {
        internal DisplayLine(DocumentLine documentLine)
        {
            DocumentLine = documentLine;
        }

        public DocumentLine DocumentLine { get; }
        public int Index => DocumentLine.Index;
        public string Text => DocumentLine.Text;
    }

    /// <summary>A view of the editor's document: its selection, tokens and line edits at the caret.</summary>
    public class EditorView
    {
        private readonly SyntaxEditor _editor;

        internal EditorView(SyntaxEditor editor)
        {
            _editor = editor;
            Selection = new Selection(editor);
        }

        public Selection Selection { get; }
        public int FirstVisibleDisplayLineIndex { get; internal set; }
        private Document Document => _editor.Document;

        public string SelectedText => Document.Text.Substring(Selection.TextRange.FirstOffset, Selection.TextRange.Length);
        public DocumentLine CurrentDocumentLine => Document.Lines[Selection.EndEditPosition.Line];
        public DisplayLine CurrentDisplayLine => new DisplayLine(CurrentDocumentLine);

        /// <summary>The token that holds the caret, or the one that ends at it.</summary>
        public IToken GetCurrentToken()
        {
            var caret = Selection.EndOffset;
            var tokens = Document.Tokens.ToList();
            return tokens.FirstOrDefault(t => t.StartOffset <= caret && caret < t.EndOffset) ?? tokens.LastOrDefault(t => t.EndOffset <= caret);
        }

        public IToken GetPreviousToken()
        {
            var current = GetCurrentToken();
            return current == null ? null : Document.Tokens.LastOrDefault(t => t.EndOffset <= current.StartOffset);
        }

        public void EnsureVisible(int offset, bool center)
        {
            var line = Document.OffsetToPosition(offset).Line;
            var visible = Math.Max(1, _editor.ClientSize.Height / Math.Max(1, _editor.Font.Height));
            if (center || line < FirstVisibleDisplayLineIndex || line >= FirstVisibleDisplayLineIndex + visible)
                FirstVisibleDisplayLineIndex = Math.Max(0, center ? line - visible / 2 : line);
            _editor.Invalidate();
        }

        public void Indent() => EachSelectedLine(l => Document.InsertText(DocumentModificationType.Change, l.StartOffset, new string(' ', Document.TabSize)));

        public void Outdent() => EachSelectedLine(l =>
        {
            var spaces = l.Text.Length - l.Text.TrimStart(' ').Length;
            if (spaces > 0) Document.DeleteText(DocumentModificationType.Change, l.StartOffset, Math.Min(spaces, Document.TabSize));
        });

        public void CommentLines(string prefix) => EachSelectedLine(l => Document.InsertText(DocumentModificationType.Change, l.StartOffset, prefix));

        public void UncommentLines(string prefix) => EachSelectedLine(l =>
        {
            var indent = l.Text.Length - l.Text.TrimStart().Length;
            if (l.Text.Substring(indent).StartsWith(prefix)) Document.DeleteText(DocumentModificationType.Change, l.StartOffset + indent, prefix.Length);
            else if (l.Text.Substring(indent).StartsWith(prefix.Trim())) Document.DeleteText(DocumentModificationType.Change, l.StartOffset + indent, prefix.Trim().Length);
        });

        public void RaiseEditCommand(EditCommand command) => command?.Execute(_editor);

        /// <summary>Runs the edit on each line of the selection, last line first so earlier offsets stay valid.</summary>
        private void EachSelectedLine(Action<DocumentLine> edit)
        {
            var first = Document.OffsetToPosition(Selection.TextRange.FirstOffset).Line;
            var last = Document.OffsetToPosition(Selection.TextRange.LastOffset).Line;
            for (var i = last; i >= first; i--) edit(Document.Lines[i]);
        }
    }

    public class SyntaxEditor : Control
    {
        private const int MarginWidth = 16;
        private Document _document;

        public SyntaxEditor()
        {
            DoubleBuffered = true;
            Font = new Font(FontFamily.GenericMonospace, 10f);
            SelectedView = new EditorView(this);
            Caret = new Caret(this);
            IntelliPrompt = new IntelliPrompt(this);
            Document = new Document();
            ResetCommandLinks();
        }

        public static ImageList ReflectionImageList { get; } = new ImageList();

        public Document Document
        {
            get => _document;
            set
            {
                if (_document != null) _document.Editor = null;
                _document = value ?? new Document();
                _document.Editor = this;
                Invalidate();
            }
        }

        public EditorView SelectedView { get; }
        public Caret Caret { get; }
        public IntelliPrompt IntelliPrompt { get; }
        public CommandLinkCollection CommandLinks { get; } = new CommandLinkCollection();
        public Font UserMarginFont { get; set; }
        public bool BracketHighlightingVisible { get; set; }
        public bool AllowDrag { get; set; }
        public bool CutCopyDragWithRtf { get; set; }
        public bool KeyPressTriggersEnabled { get; set; }
        public bool LineNumberMarginVisible { get; set; }
        public bool DefaultContextMenuEnabled { get; set; } = true;

        public override string Text
        {
            get => Document?.Text ?? string.Empty;
            set { if (Document != null) Document.Text = value; }
        }

        public event EventHandler<KeyTypingEventArgs> KeyTyping;
        public event EventHandler<KeyTypedEventArgs> KeyTyped;
        public event EventHandler<TriggerEventArgs> TriggerActivated;
        public event EventHandler<DocumentModificationEventArgs> DocumentPreTextChanging;
        public event EventHandler<DocumentModificationEventArgs> DocumentTextChanged;
        public event EventHandler<SelectionEventArgs> SelectionChanged;
        public event EventHandler<EditorViewMouseEventArgs> ViewMouseDown;
        public event EventHandler<EditorViewMouseEventArgs> ViewMouseHover;
        public event EventHandler<PasteDragDropEventArgs> PasteDragDrop;
        public event EventHandler IntelliPromptMemberListSelectedItemChanged;
        public event EventHandler IntelliPromptMemberListItemDescriptionRequested;
        public event EventHandler<CancelEventArgs> IntelliPromptMemberListClosing;
        public event EventHandler<CancelEventArgs> IntelliPromptMemberListClosed;
        public event EventHandler IntelliPromptSmartTagClicked;
        public event EventHandler<CodeSnippetEventArgs> CodeSnippetActivating;
        public event EventHandler<CodeSnippetEventArgs> CodeSnippetDeactivated;
        public event EventHandler<CodeSnippetFieldEventArgs> CodeSnippetFieldActivated;
        public event EventHandler<CodeSnippetFieldEventArgs> CodeSnippetFieldDeactivating;

        /// <summary>Rebuilds the default key bindings of the edit commands.</summary>
        public virtual void ResetCommandLinks()
        {
            CommandLinks.Clear();
            CommandLinks.Add(new CommandLink(new EditCommand("BackspaceCommand", e =>
            {
                var s = e.SelectedView.Selection;
                if (s.StartOffset != s.EndOffset) e.Document.DeleteText(DocumentModificationType.BackDelete, s.TextRange);
                else if (s.EndOffset > 0) e.Document.DeleteText(DocumentModificationType.BackDelete, s.EndOffset - 1, 1);
            }), new KeyBinding(WinUICore.Input.ModifierKeys.None, Keys.Back)));
            CommandLinks.Add(new CommandLink(new EditCommand("DeleteCommand", e =>
            {
                var s = e.SelectedView.Selection;
                if (s.StartOffset != s.EndOffset) e.Document.DeleteText(DocumentModificationType.Delete, s.TextRange);
                else e.Document.DeleteText(DocumentModificationType.Delete, s.EndOffset, 1);
            }), new KeyBinding(WinUICore.Input.ModifierKeys.None, Keys.Delete)));
            CommandLinks.Add(new CommandLink(new EditCommand("InsertLineBreakCommand", e => e.TypeText("\n")), new KeyBinding(WinUICore.Input.ModifierKeys.None, Keys.Return)));
            CommandLinks.Add(new CommandLink(new EditCommand("MoveLeftCommand", e => e.SelectedView.Selection.MoveLeft()), new KeyBinding(WinUICore.Input.ModifierKeys.None, Keys.Left)));
            CommandLinks.Add(new CommandLink(new EditCommand("MoveRightCommand", e => e.SelectedView.Selection.MoveRight()), new KeyBinding(WinUICore.Input.ModifierKeys.None, Keys.Right)));
            CommandLinks.Add(new CommandLink(new EditCommand("MoveToLineStartCommand", e => e.SelectedView.Selection.MoveToLineStart()), new KeyBinding(WinUICore.Input.ModifierKeys.None, Keys.Home)));
            CommandLinks.Add(new CommandLink(new EditCommand("MoveToLineEndCommand", e => e.SelectedView.Selection.MoveToLineEnd()), new KeyBinding(WinUICore.Input.ModifierKeys.None, Keys.End)));
        }

        public ContextMenu GetDefaultContextMenu()
        {
            var menu = new ContextMenu();
            menu.MenuItems.Add(new MenuItem("Cut", (s, e) => { Clipboard.SetText(SelectedView.SelectedText); Document.DeleteText(DocumentModificationType.Delete, SelectedView.Selection.TextRange); }));
            menu.MenuItems.Add(new MenuItem("Copy", (s, e) => { if (SelectedView.SelectedText.Length > 0) Clipboard.SetText(SelectedView.SelectedText); }));
            menu.MenuItems.Add(new MenuItem("Paste", (s, e) => Paste()));
            return menu;
        }

        internal void RaiseDocumentPreTextChanging(DocumentModificationEventArgs e) => DocumentPreTextChanging?.Invoke(this, e);

        internal void RaiseDocumentTextChanged(DocumentModificationEventArgs e)
        {
            SelectedView.Selection.Follow(e.Modification);
            if (IntelliPrompt.SmartTag.ClearOnDocumentModification) IntelliPrompt.SmartTag.Clear();
            DocumentTextChanged?.Invoke(this, e);
            OnTextChanged(EventArgs.Empty);
            Invalidate();
        }

        internal void RaiseSelectionChanged(SelectionEventArgs e)
        {
            SelectionChanged?.Invoke(this, e);
            Invalidate();
        }

        internal void RaiseMemberListClosing(CancelEventArgs e) => IntelliPromptMemberListClosing?.Invoke(this, e);
        internal void RaiseMemberListClosed(CancelEventArgs e) => IntelliPromptMemberListClosed?.Invoke(this, e);
        internal void RaiseCodeSnippetActivating(CodeSnippetEventArgs e) => CodeSnippetActivating?.Invoke(this, e);
        internal void RaiseCodeSnippetDeactivated(CodeSnippetEventArgs e) => CodeSnippetDeactivated?.Invoke(this, e);
        internal void RaiseCodeSnippetFieldActivated(CodeSnippetFieldEventArgs e) => CodeSnippetFieldActivated?.Invoke(this, e);
        internal void RaiseCodeSnippetFieldDeactivating(CodeSnippetFieldEventArgs e) => CodeSnippetFieldDeactivating?.Invoke(this, e);

        /// <summary>Replaces the selection with typed text.</summary>
        internal void TypeText(string text)
        {
            Document.ReplaceText(DocumentModificationType.Typing, SelectedView.Selection.TextRange, text);
        }

        private void Paste()
        {
            var args = new PasteDragDropEventArgs(PasteDragDropSource.Paste, Clipboard.GetText());
            PasteDragDrop?.Invoke(this, args);
            if (!string.IsNullOrEmpty(args.Text)) Document.ReplaceText(DocumentModificationType.Paste, SelectedView.Selection.TextRange, args.Text);
        }

        public HitTestResult HitTest(Point point)
        {
            var line = SelectedView.FirstVisibleDisplayLineIndex + point.Y / Math.Max(1, Font.Height);
            if (line < 0 || line >= Document.Lines.Count)
                return new HitTestResult(SyntaxEditorHitTestTarget.None, line, -1, null, new DocumentPosition(-1, -1));
            var documentLine = Document.Lines[line];
            if (point.X < MarginWidth)
                return new HitTestResult(SyntaxEditorHitTestTarget.IndicatorMargin, line, documentLine.StartOffset, documentLine, new DocumentPosition(line, 0));
            var width = Math.Max(1, TextRenderer.MeasureText("x", Font).Width - 4);
            var character = Math.Min(documentLine.Length, (point.X - MarginWidth) / width);
            return new HitTestResult(SyntaxEditorHitTestTarget.TextArea, line, documentLine.StartOffset + character, documentLine, new DocumentPosition(line, character));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(BackColor);
            var caret = Document.OffsetToPosition(Caret.Offset);
            for (var i = SelectedView.FirstVisibleDisplayLineIndex; i < Document.Lines.Count; i++)
            {
                var y = (i - SelectedView.FirstVisibleDisplayLineIndex) * Font.Height;
                if (y > ClientSize.Height) break;
                var text = Document.Lines[i].Text;
                TextRenderer.DrawText(e.Graphics, text, Font, new Point(MarginWidth, y), ForeColor, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                if (i == caret.Line && Focused)
                {
                    var x = MarginWidth + TextRenderer.MeasureText(e.Graphics, text.Substring(0, caret.Character), Font, Size.Empty, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding).Width;
                    e.Graphics.DrawLine(Pens.Black, x, y, x, y + Font.Height);
                }
            }
        }

        protected override bool IsInputKey(Keys keyData) => true;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            var typed = new KeyTypedEventArgs('\0', e.KeyData);
            var link = CommandLinks.Cast<CommandLink>().FirstOrDefault(l => l.Enabled && l.KeyBinding != null && l.KeyBinding.Matches(e.KeyData));
            if (link == null)
            {
                if ((e.KeyData & (Keys.Control | Keys.Alt)) != 0 || e.KeyCode >= Keys.F1 && e.KeyCode <= Keys.F24) KeyTyped?.Invoke(this, typed);
                return;
            }
            var typing = new KeyTypingEventArgs('\0', e.KeyData);
            KeyTyping?.Invoke(this, typing);
            if (typing.Cancel) { e.Handled = true; return; }
            link.Command.Execute(this);
            KeyTyped?.Invoke(this, typed);
            e.Handled = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar)) return;
            var typing = new KeyTypingEventArgs(e.KeyChar, Keys.None);
            KeyTyping?.Invoke(this, typing);
            if (typing.Cancel) { e.Handled = true; return; }
            TypeText(e.KeyChar.ToString());
            KeyTyped?.Invoke(this, new KeyTypedEventArgs(e.KeyChar, Keys.None));
            if (KeyPressTriggersEnabled && e.KeyChar == '.') TriggerActivated?.Invoke(this, new TriggerEventArgs("MemberListTrigger"));
            e.Handled = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            var hit = HitTest(e.Location);
            var args = new EditorViewMouseEventArgs(e, hit);
            ViewMouseDown?.Invoke(this, args);
            if (hit.Target == SyntaxEditorHitTestTarget.TextArea) Caret.Offset = hit.Offset;
            var tag = hit.Offset >= 0 ? IntelliPrompt.SmartTag.At(hit.Offset) : null;
            if (tag != null)
            {
                IntelliPrompt.SmartTag.ActiveSmartTag = tag;
                IntelliPrompt.SmartTag.Bounds = new Rectangle(PointToScreen(e.Location), new Size(16, Font.Height));
                IntelliPromptSmartTagClicked?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            ViewMouseHover?.Invoke(this, new EditorViewMouseEventArgs(new MouseEventArgs(MouseButtons.None, 0, PointToClient(Cursor.Position).X, PointToClient(Cursor.Position).Y, 0),
                HitTest(PointToClient(Cursor.Position))));
        }
    }

    /// <summary>A window that finds (and replaces) text in an editor's document.</summary>
    public class FindReplaceForm : Form
    {
        public FindReplaceForm(SyntaxEditor editor, FindReplaceOptions options)
        {
            Text = "Find and Replace";
            var find = new TextBox { Dock = DockStyle.Top, Text = options.FindText };
            var replace = new TextBox { Dock = DockStyle.Top, Text = options.ReplaceText };
            var findNext = new Button { Text = "Find Next", Dock = DockStyle.Bottom };
            var replaceAll = new Button { Text = "Replace All", Dock = DockStyle.Bottom };
            findNext.Click += (s, e) =>
            {
                options.FindText = find.Text;
                var results = editor.Document.FindReplace.FindAll(options).Cast<FindReplaceResult>().ToList();
                var next = results.FirstOrDefault(r => r.StartOffset >= editor.SelectedView.Selection.TextRange.LastOffset) ?? results.FirstOrDefault();
                if (next != null) editor.SelectedView.Selection.TextRange = next.TextRange;
            };
            replaceAll.Click += (s, e) =>
            {
                options.FindText = find.Text;
                options.ReplaceText = replace.Text;
                foreach (var result in editor.Document.FindReplace.FindAll(options).Cast<FindReplaceResult>().Reverse())
                    editor.Document.ReplaceText(DocumentModificationType.Change, result.TextRange, options.ReplaceText);
            };
            Controls.Add(replace);
            Controls.Add(find);
            Controls.Add(findNext);
            Controls.Add(replaceAll);
        }
    }
}
