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
    }
}
