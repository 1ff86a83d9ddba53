namespace OblaLio.Drawing
{
    /// <summary>
    /// Whether a view is placed freely or aligned to another.
    /// </summary>
    public enum DrawingViewAlignmentType
    {
        Independent,
        Aligned
    }
}
