/*
 * Wraps an editor text snapshot, plus the change that produced it if there is one, behind the
 * script snapshot interface. The constructor copies each non-null change operation into a
 * TextOperation. Lines and GetText() build their result on first use and keep it in a field, so
 * later calls return that same list or string. Ordering and hashing use the version number in Id,
 * while the == and != operators compare the wrapped snapshots. Positions in ISourceSpan are
 * 1-based and are turned into 0-based TextPosition values before the snapshot is queried.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Utility;

using ScriptEditorContracts.Document;

using ScriptEditorControls.HelperTypes;

using ScriptFoundation.Source;

using System;
using System.Collections;
using System.Collections.Generic;

namespace ScriptEditorControls.ActiproExtensions {
    public sealed class ScriptSnapshot : IScriptSnapshot, IComparable<IScriptSnapshot>, IComparable<ScriptSnapshot>, IComparable, IEquatable<ScriptSnapshot> {
        /// <summary>
        /// Most members read this field without a null check, so the constructor must be given a
        /// non-null snapshot.
        /// </summary>
        private readonly ITextSnapshot _snapshot;
        private readonly ITextChange _change;
        /// <summary>
        /// Holds the result of the first GetText() call.
        /// </summary>
        private string _text;
        /// <summary>
        /// Stays null until Lines is first read.
        /// </summary>
        private IList<IScriptLineSnapshot> _lines;

        public ScriptSnapshot(ITextSnapshot snapshot, ITextChange change) {
            _snapshot = snapshot;
            _change = change;
            // A snapshot with no version gets Id 0.
            Id = snapshot.Version?.Number ?? 0;
            TextOperations = new List<ITextOperation>();

            // A null change or a null operation list leaves TextOperations empty.
            if (change?.Operations != null) {
                foreach (var op in change.Operations) {
                    if (op != null) TextOperations.Add(new TextOperation(op));
                }
            }
        }

        public string FilePath => _snapshot.Document?.FileName;
        public int Id { get; }
        /// <summary>
        /// Gives -1 when the snapshot has no line collection.
        /// </summary>
        public int LineCount => ((ICollection)_snapshot.Lines)?.Count ?? -1;
        public ISourceSpan Span => LocationHelper.GetMelmedexSpan(_snapshot.TextRangeToPositionRange(_snapshot.TextRange), _snapshot.TextRange);
        /// <summary>
        /// Gives null when there is no change. Redo is tested before Undo, and any other change
        /// reports its type key, which may itself be null.
        /// </summary>
        public string ChangeType => _change == null
            ? (string)null
            : _change.IsRedo
                ? "Redo"
                : _change.IsUndo
                    ? "Undo"
                    : _change.Type?.Key;
        public IList<IScriptLineSnapshot> Lines {
            get {
                if (_lines != null) return _lines;

                _lines = new List<IScriptLineSnapshot>();
                if (_snapshot.Lines != null) {
                    foreach (ITextSnapshotLine line in (IEnumerable)_snapshot.Lines) {
                        if (line != null) _lines.Add(new ScriptLineSnapshot(line));
                    }
                }

                return _lines;
            }
        }
        public IList<ITextOperation> TextOperations { get; }

        /// <summary>
        /// The static object.Equals handles nulls and then calls the Equals(object) override, so
        /// these operators compare the wrapped snapshots, not Id.
        /// </summary>
        public static bool operator ==(ScriptSnapshot left, ScriptSnapshot right) => Equals(left, right);
        /// <summary>
        /// Comparer&lt;ScriptSnapshot&gt;.Default handles null operands and otherwise calls
        /// CompareTo(ScriptSnapshot).
        /// </summary>
        public static bool operator >(ScriptSnapshot left, ScriptSnapshot right) => Comparer<ScriptSnapshot>.Default.Compare(left, right) > 0;
        public static bool operator >=(ScriptSnapshot left, ScriptSnapshot right) => Comparer<ScriptSnapshot>.Default.Compare(left, right) >= 0;
        public static bool operator !=(ScriptSnapshot left, ScriptSnapshot right) => !Equals(left, right);
        public static bool operator <(ScriptSnapshot left, ScriptSnapshot right) => Comparer<ScriptSnapshot>.Default.Compare(left, right) < 0;
        public static bool operator <=(ScriptSnapshot left, ScriptSnapshot right) => Comparer<ScriptSnapshot>.Default.Compare(left, right) <= 0;

        public int CompareTo(ScriptSnapshot other) {
            if (ReferenceEquals(this, other)) return 0;

            if (ReferenceEquals(other, null)) return 1;

            // An unversioned snapshot compares as equal to any non-null snapshot. Otherwise the
            // result follows Id, so Id 3 against Id 5 gives a negative value.
            if (_snapshot.Version == null)
                return 0;

            return Id.CompareTo(other.Id);
        }

        public int CompareTo(object obj) {
            if (obj == null) return 1;
            if (ReferenceEquals(this, obj)) return 0;

            if (!(obj is ScriptSnapshot))
                throw new ArgumentException("Object must be of type ScriptSnapshot");

            return CompareTo((ScriptSnapshot)obj);
        }

        /// <summary>
        /// A different implementation of IScriptSnapshot always compares as equal.
        /// </summary>
        public int CompareTo(IScriptSnapshot other) => other is ScriptSnapshot snapshot ? CompareTo(snapshot) : 0;

        public override bool Equals(object obj) =>
            obj is ScriptSnapshot other && EqualityComparer<ITextSnapshot>.Default.Equals(_snapshot, other._snapshot);

        public bool Equals(ScriptSnapshot other) {
            if (ReferenceEquals(other, null)) return false;

            if (ReferenceEquals(this, other)) return true;

            // Unlike Equals(object), this overload goes through CompareTo, so two wrappers with
            // the same Id are equal.
            return CompareTo(other) == 0;
        }

        public override int GetHashCode() {
            // All unversioned snapshots share the hash code -1.
            if (_snapshot.Version == null)
                return -1;

            return Id.GetHashCode();
        }

        public string GetText() {
            if (_text != null) return _text;

            // Lines are joined with CR LF, and a null result is stored as an empty string.
            var text = _snapshot.GetText(LineTerminator.CarriageReturnNewline) ?? string.Empty;
            _text = text;
            return text;
        }

        public string GetText(ISourceSpan span) {
            var start = span.Start;
            var startTextPos = new TextPosition(start.Line - 1, start.LineOffset - 1);
            var startOffset = _snapshot.PositionToOffset(startTextPos);
            var reader = _snapshot.GetReader(startTextPos);
            var end = span.End;
            var endOffset = _snapshot.PositionToOffset(new TextPosition(end.Line - 1, end.LineOffset - 1));

            // Reads the character count between the two offsets, starting at the span start.
            // Returns null if no reader is available.
            return reader?.ReadText(endOffset - startOffset);
        }

        public ISourceSpan GetVersionChangeSpan(out bool lineNumberChanged) {
            lineNumberChanged = false;

            if (_change?.Operations == null)
                return new NullSpan();

            ISourceSpan span = null;
            // For each operation, the span runs from the smallest to the largest of the start,
            // deletion end and insertion end. For example, an insertion at (2,5) ending at (3,1)
            // with no deletion gives (2,5)-(3,1).
            foreach (ITextChangeRangedOperation operation in _change.Operations) {
                if (operation == null)
                    continue;

                // Once any operation reports a nonzero LinesDelta, the flag stays true.
                lineNumberChanged = lineNumberChanged || operation.LinesDelta != 0;
                var changeStart = LocationHelper.GetMelmedexLocation(operation.StartPosition);
                var changeEnd = LocationHelper.GetMelmedexLocation(operation.DeletionEndPosition);
                var changeEnd2 = LocationHelper.GetMelmedexLocation(operation.InsertionEndPosition);
                var endPos = changeStart;

                if (changeEnd.CompareTo(endPos) > 0)
                    endPos = changeEnd;

                if (changeEnd2.CompareTo(endPos) > 0)
                    endPos = changeEnd2;

                var startPos = changeStart;

                if (changeEnd.CompareTo(startPos) < 0)
                    startPos = changeEnd;

                if (changeEnd2.CompareTo(startPos) < 0)
                    startPos = changeEnd2;

                // The first non-null operation starts the span, and each later one widens it by
                // union.
                span = span?.Union(new SourceSpan(startPos, endPos)) ?? new SourceSpan(startPos, endPos);
            }

            // NullSpan means there was no change or every operation was null.
            return span ?? new NullSpan();
        }

        /// <summary>
        /// Compares the document objects the two wrapped snapshots belong to.
        /// </summary>
        public bool IsFromSameDoc(IScriptSnapshot other) => other is ScriptSnapshot snapshot && snapshot._snapshot.Document == _snapshot.Document;

        public bool TryGetLineOffset(int line, out int offset) {
            offset = 0;

            // The line argument is 1-based, and values outside 1 to LineCount are rejected.
            if (_snapshot.Lines == null || line < 1 || line > ((ICollection)_snapshot.Lines)?.Count)
                return false;

            var textLine = _snapshot.Lines[line - 1];

            if (textLine == null)
                return false;

            // The reported offset is the line's indent amount, not the position where the line
            // starts.
            offset = textLine.IndentAmount;
            return true;
        }

        public bool TryGetLineText(int line, out string text) {
            text = null;

            if (_snapshot.Lines == null || line < 1 || line > ((ICollection)_snapshot.Lines)?.Count)
                return false;

            var textLine = _snapshot.Lines[line - 1];

            if (textLine == null)
                return false;

            text = textLine.Text;
            return true;
        }
    }
}
