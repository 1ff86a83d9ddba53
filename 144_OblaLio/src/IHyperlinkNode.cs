namespace OblaLio
{
    /// <summary>
    /// A tree node with links in its text whose values the user sets by clicking them.
    /// </summary>
    public interface IHyperlinkNode
    {
        /// <summary>
        /// Sets the value behind the named link; false when the value is not valid.
        /// </summary>
        bool TrySetValue(string hyperlinkName, string value);

        /// <summary>
        /// Asks the user for the value of the named link; false when no value was given.
        /// </summary>
        bool TryGetInputValue(string hyperlinkName, out string value);
    }
}
