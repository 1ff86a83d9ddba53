// Stand-in for the syntax editor suite's text model value types (offsets, positions, ranges in a snapshot).
using System;

namespace ActiproSoftware.Text
{
    /// <summary>How a snapshot's text is joined when read as one string.</summary>
    public enum LineTerminator
    {
        Newline,
        CarriageReturnNewline,
        CarriageReturn
    }

    /// <summary>How a range's edges move when text is inserted right at them.</summary>
    public enum TextRangeTrackingModes
    {
        Default,
        ExpandBothEdges,
        ExpandFirstEdge,
        ExpandLastEdge
    }

    /// <summary>A range of offsets; a range whose offsets are negative is deleted.</summary>
    public struct TextRange : IEquatable<TextRange>
    {
        public static readonly TextRange Deleted = new TextRange(-1, -1);

        public TextRange(int offset) : this(offset, offset) { }

        public TextRange(int startOffset, int endOffset)
        {
            StartOffset = startOffset;
            EndOffset = endOffset;
        }

        public int StartOffset { get; }
        public int EndOffset { get; }
        public int FirstOffset => Math.Min(StartOffset, EndOffset);
        public int LastOffset => Math.Max(StartOffset, EndOffset);
        public int Length => LastOffset - FirstOffset;
        public bool IsDeleted => StartOffset < 0 || EndOffset < 0;
        public bool IsZeroLength => StartOffset == EndOffset;

        public bool Contains(int offset) => offset >= FirstOffset && offset < LastOffset;

        public bool IntersectsWith(TextRange other) =>
            !IsDeleted && !other.IsDeleted && FirstOffset <= other.LastOffset && other.FirstOffset <= LastOffset;

        public bool Equals(TextRange other) => StartOffset == other.StartOffset && EndOffset == other.EndOffset;
        public override bool Equals(object obj) => obj is TextRange r && Equals(r);
        public override int GetHashCode() => StartOffset * 397 ^ EndOffset;
        public static bool operator ==(TextRange left, TextRange right) => left.Equals(right);
        public static bool operator !=(TextRange left, TextRange right) => !left.Equals(right);
        public override string ToString() => $"{StartOffset}-{EndOffset}";
    }

    /// <summary>A zero-based line and character.</summary>
    public struct TextPosition : IEquatable<TextPosition>, IComparable<TextPosition>
    {
        public static readonly TextPosition Empty = new TextPosition(-1, -1);

        public TextPosition(int line, int character)
        {
            Line = line;
            Character = character;
        }

        public int Line { get; }
        public int Character { get; }
        public bool IsEmpty => Line < 0;

        public int CompareTo(TextPosition other) => Line != other.Line ? Line.CompareTo(other.Line) : Character.CompareTo(other.Character);
        public bool Equals(TextPosition other) => Line == other.Line && Character == other.Character;
        public override bool Equals(object obj) => obj is TextPosition p && Equals(p);
        public override int GetHashCode() => Line * 397 ^ Character;
        public static bool operator ==(TextPosition left, TextPosition right) => left.Equals(right);
        public static bool operator !=(TextPosition left, TextPosition right) => !left.Equals(right);
        public override string ToString() => $"({Line},{Character})";
    }

    public struct TextPositionRange
    {
        public TextPositionRange(TextPosition startPosition, TextPosition endPosition)
        {
            StartPosition = startPosition;
            EndPosition = endPosition;
        }

        public TextPosition StartPosition { get; }
        public TextPosition EndPosition { get; }
    }

    /// <summary>An offset in one snapshot.</summary>
    public struct TextSnapshotOffset
    {
        public TextSnapshotOffset(ITextSnapshot snapshot, int offset)
        {
            Snapshot = snapshot;
            Offset = offset;
        }

        public ITextSnapshot Snapshot { get; }
        public int Offset { get; }
        public bool IsDeleted => Snapshot == null || Offset < 0;
        public TextPosition Position => Snapshot?.OffsetToPosition(Offset) ?? TextPosition.Empty;

        public TextSnapshotOffset TranslateTo(ITextSnapshot snapshot, TextOffsetTrackingMode mode) =>
            new TextSnapshotOffset(snapshot, TextVersion.TranslateOffset(Snapshot, Offset, snapshot, mode == TextOffsetTrackingMode.Positive));
    }

    public enum TextOffsetTrackingMode
    {
        Negative,
        Positive
    }

    /// <summary>A range of offsets in one snapshot.</summary>
    public struct TextSnapshotRange : IEquatable<TextSnapshotRange>
    {
        public static readonly TextSnapshotRange Deleted = new TextSnapshotRange(null, TextRange.Deleted);

        public TextSnapshotRange(ITextSnapshot snapshot, int offset) : this(snapshot, new TextRange(offset)) { }

        public TextSnapshotRange(ITextSnapshot snapshot, int startOffset, int endOffset) : this(snapshot, new TextRange(startOffset, endOffset)) { }

        public TextSnapshotRange(ITextSnapshot snapshot, TextRange textRange)
        {
            Snapshot = snapshot;
            TextRange = textRange;
        }

        public ITextSnapshot Snapshot { get; }
        public TextRange TextRange { get; }
        public int StartOffset => TextRange.StartOffset;
        public int EndOffset => TextRange.EndOffset;
        public int Length => TextRange.Length;
        public bool IsDeleted => Snapshot == null || TextRange.IsDeleted;
        public bool IsZeroLength => TextRange.IsZeroLength;
        public string Text => IsDeleted ? null : Snapshot.GetSubstring(TextRange);
        public TextSnapshotOffset StartSnapshotOffset => new TextSnapshotOffset(Snapshot, StartOffset);
        public TextSnapshotOffset EndSnapshotOffset => new TextSnapshotOffset(Snapshot, EndOffset);
        public TextPositionRange PositionRange => Snapshot?.TextRangeToPositionRange(TextRange) ?? new TextPositionRange(TextPosition.Empty, TextPosition.Empty);

        public bool Contains(TextSnapshotOffset snapshotOffset)
        {
            if (IsDeleted || snapshotOffset.IsDeleted) return false;
            var offset = TextVersion.TranslateOffset(snapshotOffset.Snapshot, snapshotOffset.Offset, Snapshot, false);
            return offset >= TextRange.FirstOffset && (offset < TextRange.LastOffset || (IsZeroLength && offset == StartOffset));
        }

        public bool IntersectsWith(TextSnapshotRange other)
        {
            if (IsDeleted || other.IsDeleted) return false;
            var translated = other.TranslateTo(Snapshot, TextRangeTrackingModes.Default);
            return TextRange.IntersectsWith(translated.TextRange);
        }

        /// <summary>Carries the range through the edits that lie between its snapshot and the given one.</summary>
        public TextSnapshotRange TranslateTo(ITextSnapshot snapshot, TextRangeTrackingModes mode)
        {
            if (IsDeleted || snapshot == null) return Deleted;
            var expandFirst = mode == TextRangeTrackingModes.ExpandBothEdges || mode == TextRangeTrackingModes.ExpandFirstEdge;
            var expandLast = mode == TextRangeTrackingModes.ExpandBothEdges || mode == TextRangeTrackingModes.ExpandLastEdge;
            var start = TextVersion.TranslateOffset(Snapshot, TextRange.FirstOffset, snapshot, !expandFirst);
            var end = TextVersion.TranslateOffset(Snapshot, TextRange.LastOffset, snapshot, expandLast);
            if (end < start) end = start;
            return new TextSnapshotRange(snapshot, start, end);
        }

        public static implicit operator TextRange(TextSnapshotRange range) => range.TextRange;

        public bool Equals(TextSnapshotRange other) => ReferenceEquals(Snapshot, other.Snapshot) && TextRange == other.TextRange;
        public override bool Equals(object obj) => obj is TextSnapshotRange r && Equals(r);
        public override int GetHashCode() => TextRange.GetHashCode();
        public override string ToString() => TextRange.ToString();
    }
}
