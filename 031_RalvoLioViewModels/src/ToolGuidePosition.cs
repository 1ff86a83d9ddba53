namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Identifies the location of the tool guides.
    /// </summary>
    public enum ToolGuidePosition
    {
        /// <summary>
        /// Display tool guides on the left side
        /// </summary>
        Left,

        /// <summary>
        /// Display tool guides on the top
        /// </summary>
        Top,

        /// <summary>
        /// Display tool guides on the right side
        /// </summary>
        Right,

        /// <summary>
        /// Display tool guides on the bottom
        /// </summary>
        Bottom,

        /// <summary>
        /// Do not show tool guides
        /// </summary>
        None,

        Middle,

        Float,

        Hidden = None
    }
}
