namespace OblaLio.Drawing
{
    /// <summary>
    /// Direction of a broken view cut.
    /// </summary>
    public enum BrokenViewCutDirection
    {
        /// <summary>
        /// Cut across the view horizontally.
        /// </summary>
        Horizontal,
        /// <summary>
        /// Cut across the view vertically.
        /// </summary>
        Vertical,
        /// <summary>
        /// Cut direction follows the geometry.
        /// </summary>
        AlignedToGeometry,
        // The broken view tool's spelling.
        Aligned = AlignedToGeometry
    }
}
