// Stand-in for the syntax editor suite's document: holds the current snapshot, applies edits as text changes
// (raising changing/changed), keeps an undo history, the file name and the modified flag.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

[assembly: InternalsVisibleTo("ActiproSoftware.SyntaxEditor.Wpf")]

namespace ActiproSoftware.Text
{
    public interface IUndoHistory
    {
        bool CanUndo { get; }
        bool CanRedo { get; }
        bool Undo();
        bool Redo();
        void Clear();
    }

    public interface ITextDocument
    {
        ITextSnapshot CurrentSnapshot { get; }
        string Text { get; set; }
        string FileName { get; set; }
        bool IsModified { get; set; }
        bool AutoConvertTabsToSpaces { get; set; }
        int TabSize { get; set; }
        IUndoHistory UndoHistory { get; }
        event EventHandler<TextSnapshotChangingEventArgs> TextChanging;
        event EventHandler<TextSnapshotChangedEventArgs> TextChanged;
        event EventHandler IsModifiedChanged;
        event EventHandler FileNameChanged;
        bool SetText(string text);
        bool SetText(ITextChangeType type, string text);
        bool InsertText(ITextChangeType type, int offset, string text);
        bool AppendText(ITextChangeType type, string text);
        bool DeleteText(ITextChangeType type, TextRange textRange);
        bool DeleteText(ITextChangeType type, int offset, int length);
        bool ReplaceText(ITextChangeType type, TextRange textRange, string text);
    }
}

namespace ActiproSoftware.Text.Implementation
{
    /// <summary>A document of plain text.</summary>
    public class TextDocument : ITextDocument
    {
        private readonly Dictionary<ITextVersion, ITextSnapshot> _snapshots = new Dictionary<ITextVersion, ITextSnapshot>();
        private TextVersion _version;
        private string _fileName;
        private bool _isModified;

        public TextDocument()
        {
            _version = new TextVersion(this, 0);
            CurrentSnapshot = NewSnapshot(_version, string.Empty);
            UndoHistory = new UndoHistory(this);
        }

        public ITextSnapshot CurrentSnapshot { get; private set; }
        public IUndoHistory UndoHistory { get; }
        public bool AutoConvertTabsToSpaces { get; set; }
        public int TabSize { get; set; } = 4;

        public string Text
        {
            get => CurrentSnapshot.Text;
            set => SetText(value);
        }

        public string FileName
        {
            get => _fileName;
            set
            {
                if (_fileName == value) return;
                _fileName = value;
                FileNameChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsModified
        {
            get => _isModified;
            set
            {
                if (_isModified == value) return;
                _isModified = value;
                IsModifiedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler<TextSnapshotChangingEventArgs> TextChanging;
        public event EventHandler<TextSnapshotChangedEventArgs> TextChanged;
        public event EventHandler IsModifiedChanged;
        public event EventHandler FileNameChanged;

        public bool SetText(string text) => SetText(TextChangeTypes.SetText, text);

        public bool SetText(ITextChangeType type, string text) =>
            Apply(type, CurrentSnapshot.TextRange, text, null, false, false, true);

        public bool InsertText(ITextChangeType type, int offset, string text) =>
            Apply(type, new TextRange(offset), text, null, false, false, false);

        public bool AppendText(ITextChangeType type, string text) =>
            Apply(type, new TextRange(CurrentSnapshot.Length), text, null, false, false, false);

        public bool DeleteText(ITextChangeType type, TextRange textRange) =>
            Apply(type, textRange, string.Empty, null, false, false, false);

        public bool DeleteText(ITextChangeType type, int offset, int length) =>
            Apply(type, new TextRange(offset, offset + length), string.Empty, null, false, false, false);

        public bool ReplaceText(ITextChangeType type, TextRange textRange, string text) =>
            Apply(type, textRange, text, null, false, false, false);

        /// <summary>Text typed by the user at a range (the editor calls this).</summary>
        internal bool TypeText(TextRange textRange, string text) =>
            Apply(TextChangeTypes.Typing, textRange, text, text, false, false, false);

        internal ITextSnapshot SnapshotOf(ITextVersion version) =>
            version != null && _snapshots.TryGetValue(version, out var snapshot) ? snapshot : null;

        /// <summary>Replaces the text of a range of the current snapshot, as one change of one operation.</summary>
        internal bool Apply(ITextChangeType type, TextRange range, string text, string typedText, bool isUndo, bool isRedo, bool programmatic)
        {
            if (range.IsDeleted) return false;
            var old = CurrentSnapshot;
            var first = Math.Max(0, Math.Min(range.FirstOffset, old.Length));
            var last = Math.Max(first, Math.Min(range.LastOffset, old.Length));
            text = TextSnapshot.Normalize(text);
            if (AutoConvertTabsToSpaces && text.IndexOf('\t') >= 0) text = ExpandTabs(old, first, text);
            if (last == first && text.Length == 0) return true;

            var operation = new TextChangeOperation(first, old.Text.Substring(first, last - first), text, programmatic)
            {
                StartPosition = old.OffsetToPosition(first),
                DeletionEndPosition = old.OffsetToPosition(last)
            };
            var change = new TextChange(this, type, new List<ITextChangeOperation> { operation }, isUndo, isRedo);

            var changing = new TextSnapshotChangingEventArgs(old, change, typedText);
            TextChanging?.Invoke(this, changing);
            if (changing.Cancel) return false;

            var next = new TextVersion(this, _version.Number + 1);
            _version.SetNext(next, change);
            _version = next;
            CurrentSnapshot = NewSnapshot(next, old.Text.Substring(0, first) + text + old.Text.Substring(last));
            operation.InsertionEndPosition = CurrentSnapshot.OffsetToPosition(first + text.Length);
            change.Snapshot = CurrentSnapshot;

            ((UndoHistory)UndoHistory).Record(change);
            if (!programmatic) IsModified = true;
            OnTextChanged(new TextSnapshotChangedEventArgs(old, CurrentSnapshot, change, typedText));
            return true;
        }

        protected virtual void OnTextChanged(TextSnapshotChangedEventArgs e) => TextChanged?.Invoke(this, e);

        private ITextSnapshot NewSnapshot(TextVersion version, string text)
        {
            var snapshot = new TextSnapshot(this, version, text);
            _snapshots[version] = snapshot;
            return snapshot;
        }

        /// <summary>Each tab becomes the spaces up to the next tab stop, counted from the start of its line.</summary>
        private string ExpandTabs(ITextSnapshot snapshot, int offset, string text)
        {
            var column = offset - snapshot.Lines[snapshot.OffsetToPosition(offset).Line].StartOffset;
            var result = new StringBuilder();
            foreach (var c in text)
            {
                if (c == '\t')
                {
                    var spaces = TabSize - column % TabSize;
                    result.Append(' ', spaces);
                    column += spaces;
                }
                else
                {
                    result.Append(c);
                    column = c == '\n' ? 0 : column + 1;
                }
            }
            return result.ToString();
        }
    }

    /// <summary>Undo replays the inverse of the last change; redo replays it again.</summary>
    internal sealed class UndoHistory : IUndoHistory
    {
        private readonly TextDocument _document;
        private readonly Stack<ITextChange> _undo = new Stack<ITextChange>();
        private readonly Stack<ITextChange> _redo = new Stack<ITextChange>();
        private bool _replaying;

        internal UndoHistory(TextDocument document)
        {
            _document = document;
        }

        public bool CanUndo => _undo.Count > 0;
        public bool CanRedo => _redo.Count > 0;

        internal void Record(ITextChange change)
        {
            if (_replaying) return;
            _undo.Push(change);
            _redo.Clear();
        }

        public bool Undo()
        {
            if (!CanUndo) return false;
            var change = _undo.Peek();
            if (!Replay(change, true)) return false;
            _redo.Push(_undo.Pop());
            return true;
        }

        public bool Redo()
        {
            if (!CanRedo) return false;
            var change = _redo.Peek();
            if (!Replay(change, false)) return false;
            _undo.Push(_redo.Pop());
            return true;
        }

        public void Clear()
        {
            _undo.Clear();
            _redo.Clear();
        }

        private bool Replay(ITextChange change, bool undo)
        {
            _replaying = true;
            try
            {
                var done = true;
                var ops = change.Operations;
                for (var i = 0; i < ops.Count; i++)
                {
                    var op = ops[undo ? ops.Count - 1 - i : i];
                    done &= undo
                        ? _document.Apply(change.Type, new TextRange(op.StartOffset, op.InsertionEndOffset), op.DeletedText, null, true, false, false)
                        : _document.Apply(change.Type, new TextRange(op.StartOffset, op.DeletionEndOffset), op.InsertedText, null, false, true, false);
                }
                return done;
            }
            finally
            {
                _replaying = false;
            }
        }
    }
}
