namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Defines the gesture required to execute a command
    /// </summary>
    public enum ClickGesture
    { 
        /// <summary>
        /// No gesture needed; command is passive.
        /// </summary>
        None = 0,
        /// <summary>
        /// Click and release
        /// </summary>
        Click = 1,
        /// <summary>
        /// Fast double-click
        /// </summary>
        DoubleClick = 2,
        /// <summary>
        /// Triple-click
        /// </summary>
        TripleClick = 3,
        /// <summary>
        /// Follow-on click
        /// </summary>
        FollowOnClick = 4,
    };
}
