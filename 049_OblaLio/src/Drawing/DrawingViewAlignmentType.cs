namespace OblaLio.Drawing
{
    /// <summary>
    /// Whether a view is placed freely or aligned to another.
    /// </summary>
    public enum DrawingViewAlignmentType
    {
        Independent,
        Aligned,
        /// <summary>
        /// API V19's spelling: not aligned, placed freely.
        /// </summary>
        None = Independent
    }
}
