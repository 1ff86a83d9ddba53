namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Represents the state of the <see cref="MelmedexProgressBarState"/>.
    /// </summary>
    public enum MelmedexProgressBarState
    {
        /// <summary>
        /// Represents the initialized state.
        /// </summary>
        Initial,

        /// <summary>
        /// Represents the running state.
        /// </summary>
        Running,

        /// <summary>
        /// Represents the paused state.
        /// </summary>
        Paused,

        /// <summary>
        /// Represents the stopped state.
        /// </summary>
        Stopped,

        /// <summary>
        /// Represents the complete state.
        /// </summary>
        Complete,
    }
}
