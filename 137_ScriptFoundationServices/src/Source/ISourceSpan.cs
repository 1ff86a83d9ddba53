namespace ScriptFoundation.Source
{
    /// <summary>
    /// The stretch of a script from Start to End.
    /// </summary>
    public interface ISourceSpan
    {
        ISourceLocation Start { get; }

        ISourceLocation End { get; }

        /// <summary>
        /// The smallest span that covers this span and the other.
        /// </summary>
        ISourceSpan Union(ISourceSpan other);
    }
}
