namespace OblaLio.Drawing
{
    /// <summary>
    /// Style of a broken view cut line.
    /// </summary>
    public enum BrokenViewCutStyle
    {
        /// <summary>
        /// Straight cut line.
        /// </summary>
        Straight,
        /// <summary>
        /// Cut line drawn as a freehand spline.
        /// </summary>
        FreehandSpline
    }
}
