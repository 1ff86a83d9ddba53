namespace ScriptFoundation.Source
{
    /// <summary>
    /// The stretch of a script between two locations, Start being the earlier.
    /// </summary>
    public class SourceSpan : ISourceSpan
    {
        public SourceSpan(ISourceLocation start, ISourceLocation end)
        {
            Start = start;
            End = end;
        }

        public ISourceLocation Start { get; }

        public ISourceLocation End { get; }

        /// <summary>
        /// From the earlier of the two starts to the later of the two ends; a null span adds
        /// nothing.
        /// </summary>
        public ISourceSpan Union(ISourceSpan other)
        {
            if (other == null || other is NullSpan) return this;
            var start = Start.CompareTo(other.Start) <= 0 ? Start : other.Start;
            var end = End.CompareTo(other.End) >= 0 ? End : other.End;
            return new SourceSpan(start, end);
        }
    }
}
