namespace ScriptFoundation.Source
{
    /// <summary>
    /// A line and an offset in it, both 1-based: the first character of a script is at (1, 1).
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
