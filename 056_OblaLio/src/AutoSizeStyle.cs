namespace OblaLio
{
    /// <summary>
    /// Tells the host how to size an options page control, through ICustomOptionsPage.AutoSize.
    /// </summary>
    public enum AutoSizeStyle
    {
        /// <summary>
        /// The window remains the same size.
        /// </summary>
        None,

        /// <summary>
        /// Indicates the window should dock and fill the space in the OblaLio window below the window header.
        /// </summary>
        FillUnderHeader,

        /// <summary>
        /// Indicates the window should dock and fill the entire space in the OblaLio window, including under the header.
        /// </summary>
        FillAll,

        /// <summary>
        /// API V19's spellings: a page that sizes itself keeps its size; one that does not fills the space below the header.
        /// </summary>
        AutoSize = None,

        FillSpace = FillUnderHeader,
    }
}
