namespace OblaLio.Disco.Handles
{
    /// <summary>
    /// Helper class for SpecialResultsHandles
    /// </summary>
    internal static class SpecialResultsHandleHelper
    {
        /// <summary>
        /// Multiplier applied to the rotate handle circle radius.
        /// </summary>
        internal static double OverallScale = 0.8;

        /// <summary>
        /// Scale passed to the minimal move gizmo and used in its hit circle radius.
        /// </summary>
        internal static double MiniamlWidgetScale = 0.33;

        /// <summary>
        /// Delay before showing tool tip
        /// </summary>
        internal static int ToolTipDelay = 1500;

        /// <summary>
        /// Duration of the tool tip
        /// </summary>
        internal static int ToolTipDuration = 3000;
    }
}
