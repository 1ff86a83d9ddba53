namespace OblaLio.Api.V19
{
    /// <summary>
    /// How a textual annotation deals with having a preset size.
    /// </summary>
    public enum TextFit
    {
        /// <summary>
        /// Don't fit the text at all, just allow it to overflow.
        /// </summary>
        None,

        /// <summary>
        /// Wrap the text to fit in two dimensions.
        /// </summary>
        Wrap,

        /// <summary>
        /// Scale the text evenly in both dimensions to make it fit the size.
        /// </summary>
        Scale,

        /// <summary>
        /// Scale the text non-uniformly in both dimensions to make it fit the size.
        /// </summary>
        Stretch
    }
}
