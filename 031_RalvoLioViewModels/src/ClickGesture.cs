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
        /// <summary>
        /// Left and right button clicked together
        /// </summary>
        LeftPlusRight = 5,
        /// <summary>
        /// Left click (same as Click)
        /// </summary>
        Left = Click,
        /// <summary>
        /// Left double-click (same as DoubleClick)
        /// </summary>
        LeftDouble = DoubleClick,
        /// <summary>
        /// Left triple-click (same as TripleClick)
        /// </summary>
        LeftTriple = TripleClick,
    };
}
