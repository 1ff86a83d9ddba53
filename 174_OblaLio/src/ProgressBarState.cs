namespace OblaLio
{
    /// <summary>
    /// The displayed state of the progress bar.
    /// </summary>
    public enum ProgressBarState
    {
        /// <summary>
        /// Indicates standard progress.
        /// </summary>
        Normal = 1,

        /// <summary>
        /// Indicates an error has occurred.
        /// </summary>
        Error,

        /// <summary>
        /// Indicates that the operation is paused.
        /// </summary>
        Paused
    }
}
