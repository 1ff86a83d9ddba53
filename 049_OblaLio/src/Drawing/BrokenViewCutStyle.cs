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
        FreehandSpline,
        /// <summary>
        /// The straight cut as BrokenViewHelper names it: a plane through the cut line, normal
        /// to the sheet.
        /// </summary>
        Plane = Straight
    }
}
