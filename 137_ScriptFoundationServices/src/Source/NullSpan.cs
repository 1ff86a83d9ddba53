namespace ScriptFoundation.Source
{
    /// <summary>
    /// No span: what a snapshot without a change or an editor without a selection reports. Both
    /// ends are a NullLocation.
    /// </summary>
    public class NullSpan : ISourceSpan
    {
        public ISourceLocation Start { get; } = new NullLocation();

        public ISourceLocation End { get; } = new NullLocation();

        /// <summary>
        /// A null span covers nothing, so the union is the other span.
        /// </summary>
        public ISourceSpan Union(ISourceSpan other) => other ?? this;

        public bool Contains(ISourceLocation location) => false;

        public bool Intersects(ISourceSpan other) => false;

        /// <summary>
        /// Covering nothing, it lies in every span.
        /// </summary>
        public bool IsSubsetOf(ISourceSpan other) => true;

        public ISourceSpan Offset(int lines) => this;

        public string GetText(string[] source) => string.Empty;

        /// <summary>
        /// Before every span but another null one.
        /// </summary>
        public int CompareTo(ISourceSpan other) => other == null ? 1 : other is NullSpan ? 0 : -1;
    }
}
