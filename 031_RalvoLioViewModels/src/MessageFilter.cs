namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Message filter for the <see cref="IDynamicStatusViewModel"/>
    /// </summary>
    public enum MessageFilter
    {
        /// <summary>
        /// Show warnings and errors
        /// </summary>
        WarningsAndErrors,
        /// <summary>
        /// Show only errors
        /// </summary>
        ErrorsOnly,
        /// <summary>
        /// Show all messages
        /// </summary>
        Verbose,
    }
}
