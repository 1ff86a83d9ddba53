namespace ScriptFoundation.Source
{
    /// <summary>
    /// No location, where a command or selection names none (the editor then uses the caret). It
    /// stands at line 0, offset 0, before every real location.
    /// </summary>
    public class NullLocation : ISourceLocation
    {
        public int Line => 0;

        public int LineOffset => 0;

        public int CompareTo(ISourceLocation other) => SourceLocation.Compare(this, other);

        /// <summary>
        /// No location moves: it stays none.
        /// </summary>
        public ISourceLocation Offset(int lines) => this;
    }
}
