using System;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Enumeration for the supported progress bar state.
    /// </summary>
    public enum OptionProgressBarState
    {
        /// <summary>
        /// Initial state.
        /// </summary>
        Initial,

        /// <summary>
        /// Progress is running.
        /// </summary>
        Running,

        /// <summary>
        /// Progress is paused.
        /// </summary>
        Paused,

        /// <summary>
        /// Progress is stopped.
        /// </summary>
        Stopped,

        /// <summary>
        /// Progress is complete.
        /// </summary>
        Complete
    }
}
