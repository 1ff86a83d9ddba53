// Stand-in for the syntax editor suite's text snapshot: one immutable version of a document's text, with its lines,
// position/offset conversions, word lookup and a reader.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

namespace ActiproSoftware.Text
{
    public interface ITextVersion
    {
        int Number { get; }
        ITextDocument Document { get; }
        ITextVersionRange CreateRange(TextRange textRange, TextRangeTrackingModes trackingModes);
    }

    /// <summary>A range that stays valid across later edits: translate it to any later snapshot.</summary>
    public interface ITextVersionRange
    {
        ITextVersion Version { get; }
        TextRange TextRange { get; }
        TextSnapshotRange Translate(ITextSnapshot snapshot);
    }

    public interface ITextSnapshotLine
    {
        int Index { get; }
        string Text { get; }
        int Length { get; }
        int StartOffset { get; }
        int EndOffset { get; }
        int FirstNonWhitespaceCharacterOffset { get; }
        int IndentAmount { get; }
        TextSnapshotRange SnapshotRange { get; }
        ITextSnapshot Snapshot { get; }
    }

    public interface ITextSnapshotLineCollection : IEnumerable<ITextSnapshotLine>
    {
        int Count { get; }
        ITextSnapshotLine this[int index] { get; }
    }

    public interface ITextSnapshot
    {
        ITextDocument Document { get; }
        ITextVersion Version { get; }
        string Text { get; }
        int Length { get; }
        ITextSnapshotLineCollection Lines { get; }
        TextRange TextRange { get; }
        TextSnapshotRange SnapshotRange { get; }
        string GetText(LineTerminator lineTerminator);
        string GetSubstring(TextRange textRange);
        string GetSubstring(TextRange textRange, LineTerminator lineTerminator);
        int PositionToOffset(TextPosition position);
        TextPosition OffsetToPosition(int offset);
        TextPositionRange TextRangeToPositionRange(TextRange textRange);
        TextRange PositionRangeToTextRange(TextPositionRange positionRange);
        ITextSnapshotReader GetReader(int offset);
        ITextSnapshotReader GetReader(TextPosition position);
        string GetWordText(int offset);
        TextRange GetWordTextRange(int offset);
    }

    internal sealed class TextVersion : ITextVersion
    {
        internal TextVersion(ITextDocument document, int number)
        {
            Document = document;
            Number = number;
        }

        public int Number { get; }
        public ITextDocument Document { get; }

        /// <summary>The version that the change below led to, and the change.</summary>
        internal TextVersion Next { get; private set; }
        internal ITextChange ChangeToNext { get; private set; }

        internal void SetNext(TextVersion next, ITextChange change)
        {
            Next = next;
            ChangeToNext = change;
        }

        public ITextVersionRange CreateRange(TextRange textRange, TextRangeTrackingModes trackingModes) =>
            new TextVersionRange(this, textRange, trackingModes);

        /// <summary>Maps an offset of one snapshot to another snapshot of the same document through the edits between them.</summary>
        internal static int TranslateOffset(ITextSnapshot from, int offset, ITextSnapshot to, bool moveWithInsertion)
        {
            if (from == null || to == null || ReferenceEquals(from, to) || offset < 0) return offset;
            if (!(from.Version is TextVersion fromVersion) || !(to.Version is TextVersion toVersion) ||
                !ReferenceEquals(fromVersion.Document, toVersion.Document))
                return Math.Min(offset, to.Length);

            if (fromVersion.Number <= toVersion.Number)
            {
                for (var v = fromVersion; v != null && v.Number < toVersion.Number; v = v.Next)
                    if (v.ChangeToNext != null)
                        foreach (var op in v.ChangeToNext.Operations)
                            offset = Map(offset, op.StartOffset, op.DeletionLength, op.InsertionLength, moveWithInsertion);
            }
            else
            {
                // Walk back: collect the changes from 'to' up to 'from' and undo them in reverse order.
                var changes = new List<ITextChange>();
                for (var v = toVersion; v != null && v.Number < fromVersion.Number; v = v.Next)
                    if (v.ChangeToNext != null) changes.Add(v.ChangeToNext);
                for (var i = changes.Count - 1; i >= 0; i--)
                {
                    var ops = changes[i].Operations;
                    for (var j = ops.Count - 1; j >= 0; j--)
                        offset = Map(offset, ops[j].StartOffset, ops[j].InsertionLength, ops[j].DeletionLength, moveWithInsertion);
                }
            }

            return Math.Max(0, Math.Min(offset, to.Length));
        }

        private static int Map(int offset, int start, int deleted, int inserted, bool moveWithInsertion)
        {
            if (offset < start) return offset;
            if (deleted > 0 && offset >= start + deleted) return offset - deleted + inserted;
            if (deleted == 0 && offset > start) return offset + inserted;
            return moveWithInsertion ? start + inserted : start;
        }
    }

    internal sealed class TextVersionRange : ITextVersionRange
    {
        private readonly TextRangeTrackingModes _mode;

        internal TextVersionRange(ITextVersion version, TextRange textRange, TextRangeTrackingModes mode)
        {
            Version = version;
            TextRange = textRange;
            _mode = mode;
        }

        public ITextVersion Version { get; }
        public TextRange TextRange { get; }

        public TextSnapshotRange Translate(ITextSnapshot snapshot)
        {
            var own = (Version.Document as Implementation.TextDocument)?.SnapshotOf(Version);
            return own == null ? TextSnapshotRange.Deleted : new TextSnapshotRange(own, TextRange).TranslateTo(snapshot, _mode);
        }
    }

    internal sealed class TextSnapshotLine : ITextSnapshotLine
    {
        internal TextSnapshotLine(TextSnapshot snapshot, int index, int startOffset, int length)
        {
            Snapshot = snapshot;
            Index = index;
            StartOffset = startOffset;
            Length = length;
        }

        public ITextSnapshot Snapshot { get; }
        public int Index { get; }
        public int StartOffset { get; }
        public int Length { get; }
        public int EndOffset => StartOffset + Length;
        public string Text => Snapshot.Text.Substring(StartOffset, Length);
        public TextSnapshotRange SnapshotRange => new TextSnapshotRange(Snapshot, StartOffset, EndOffset);

        public int FirstNonWhitespaceCharacterOffset
        {
            get
            {
                var text = Snapshot.Text;
                var i = StartOffset;
                while (i < EndOffset && char.IsWhiteSpace(text[i])) i++;
                return i;
            }
        }

        /// <summary>The columns of leading whitespace, a tab counting up to the document's tab size.</summary>
        public int IndentAmount
        {
            get
            {
                var tabSize = Snapshot.Document?.TabSize ?? 4;
                var columns = 0;
                var text = Snapshot.Text;
                for (var i = StartOffset; i < EndOffset && (text[i] == ' ' || text[i] == '\t'); i++)
                    columns = text[i] == '\t' ? (columns / tabSize + 1) * tabSize : columns + 1;
                return columns;
            }
        }
    }

    internal sealed class TextSnapshotLineCollection : ReadOnlyCollection<ITextSnapshotLine>, ITextSnapshotLineCollection
    {
        internal TextSnapshotLineCollection(IList<ITextSnapshotLine> lines) : base(lines) { }
    }

    /// <summary>One version of a document's text. Lines are separated by '\n' inside the snapshot.</summary>
    public class TextSnapshot : ITextSnapshot
    {
        private TextSnapshotLineCollection _lines;

        internal TextSnapshot(ITextDocument document, ITextVersion version, string text)
        {
            Document = document;
            Version = version;
            Text = text ?? string.Empty;
        }

        public ITextDocument Document { get; }
        public ITextVersion Version { get; }
        public string Text { get; }
        public int Length => Text.Length;
        public TextRange TextRange => new TextRange(0, Length);
        public TextSnapshotRange SnapshotRange => new TextSnapshotRange(this, TextRange);

        public ITextSnapshotLineCollection Lines
        {
            get
            {
                if (_lines != null) return _lines;
                var lines = new List<ITextSnapshotLine>();
                var start = 0;
                for (var i = 0; i <= Text.Length; i++)
                {
                    if (i < Text.Length && Text[i] != '\n') continue;
                    lines.Add(new TextSnapshotLine(this, lines.Count, start, i - start));
                    start = i + 1;
                }
                return _lines = new TextSnapshotLineCollection(lines);
            }
        }

        public string GetText(LineTerminator lineTerminator) => Terminate(Text, lineTerminator);

        public string GetSubstring(TextRange textRange) => GetSubstring(textRange, LineTerminator.Newline);

        public string GetSubstring(TextRange textRange, LineTerminator lineTerminator)
        {
            if (textRange.IsDeleted) return null;
            var first = Math.Min(textRange.FirstOffset, Length);
            var last = Math.Min(textRange.LastOffset, Length);
            return Terminate(Text.Substring(first, last - first), lineTerminator);
        }

        public int PositionToOffset(TextPosition position)
        {
            if (position.IsEmpty || Lines.Count == 0) return 0;
            if (position.Line >= Lines.Count) return Length;
            var line = Lines[Math.Max(0, position.Line)];
            return line.StartOffset + Math.Max(0, Math.Min(position.Character, line.Length));
        }

        public TextPosition OffsetToPosition(int offset)
        {
            offset = Math.Max(0, Math.Min(offset, Length));
            var lines = Lines;
            int low = 0, high = lines.Count - 1;
            while (low < high)
            {
                var mid = (low + high + 1) / 2;
                if (lines[mid].StartOffset <= offset) low = mid;
                else high = mid - 1;
            }
            return new TextPosition(low, offset - lines[low].StartOffset);
        }

        public TextPositionRange TextRangeToPositionRange(TextRange textRange) =>
            new TextPositionRange(OffsetToPosition(textRange.StartOffset), OffsetToPosition(textRange.EndOffset));

        public TextRange PositionRangeToTextRange(TextPositionRange positionRange) =>
            new TextRange(PositionToOffset(positionRange.StartPosition), PositionToOffset(positionRange.EndPosition));

        public ITextSnapshotReader GetReader(int offset) => new TextSnapshotReader(this, offset);

        public ITextSnapshotReader GetReader(TextPosition position) => GetReader(PositionToOffset(position));

        /// <summary>The run of word characters (or of whitespace) at the offset; any other character stands alone.</summary>
        public TextRange GetWordTextRange(int offset)
        {
            if (Length == 0) return new TextRange(0, 0);
            offset = Math.Max(0, Math.Min(offset, Length - 1));
            var kind = Kind(Text[offset]);
            if (kind == 0) return new TextRange(offset, offset + 1);
            int start = offset, end = offset + 1;
            while (start > 0 && Kind(Text[start - 1]) == kind) start--;
            while (end < Length && Kind(Text[end]) == kind) end++;
            return new TextRange(start, end);
        }

        public string GetWordText(int offset) => GetSubstring(GetWordTextRange(offset));

        private static int Kind(char c) => char.IsLetterOrDigit(c) || c == '_' ? 1 : c == ' ' || c == '\t' ? 2 : 0;

        internal static string Terminate(string text, LineTerminator lineTerminator)
        {
            switch (lineTerminator)
            {
                case LineTerminator.CarriageReturnNewline: return text.Replace("\n", "\r\n");
                case LineTerminator.CarriageReturn: return text.Replace('\n', '\r');
                default: return text;
            }
        }

        internal static string Normalize(string text) => (text ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n');
    }
}
