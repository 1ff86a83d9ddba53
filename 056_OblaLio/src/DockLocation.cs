namespace OblaLio
{
    /// <summary>
    /// Specifies where in OblaLio the panel should be docked.
    /// </summary>
    public enum DockLocation
    {
        /// <summary>
        /// In the truncated region on the left side of OblaLio.
        /// </summary>
        /// <remarks>If there is no truncated region, the panel will show in the left-most position in the row of panels.</remarks>
        Left,

        /// <summary>
        /// In the truncated region on the right side of OblaLio.
        /// </summary>
        /// <remarks>If there is no truncated region, the panel will show in the right-most position in the row of panels.</remarks>
        Right,

        /// <summary>
        /// Under the main OblaLio window.
        /// </summary>
        Bottom,

        /// <summary>
        /// Above the main OblaLio window, between the ribbon and the main OblaLio window.
        /// </summary>
        Top,
    }
}
