namespace ScriptFoundation.Source
{
    /// <summary>
    /// A line and an offset in it, both 1-based: the first character of a script is at (1, 1).
    /// Two locations at the same place are equal.
    /// </summary>
    public class SourceLocation : ISourceLocation
    {
        public SourceLocation(int line, int lineOffset)
        {
            Line = line;
            LineOffset = lineOffset;
        }

        public int Line { get; }

        public int LineOffset { get; }

        public int CompareTo(ISourceLocation other) => Compare(this, other);

        public ISourceLocation Offset(int lines) => new SourceLocation(Line + lines, LineOffset);

        public override bool Equals(object obj) =>
            obj is ISourceLocation other && !(other is NullLocation) && Compare(this, other) == 0;

        public override int GetHashCode() => Line * 397 ^ LineOffset;

        /// <summary>
        /// By line, then by offset in the line; any location comes after none.
        /// </summary>
        internal static int Compare(ISourceLocation location, ISourceLocation other)
        {
            if (other == null) return 1;
            var byLine = location.Line.CompareTo(other.Line);
            return byLine != 0 ? byLine : location.LineOffset.CompareTo(other.LineOffset);
        }
    }
}
