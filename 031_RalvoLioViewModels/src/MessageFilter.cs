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
        // The status views' names: every message is the verbose filter, the messages without the
        // failure-mode ones are warnings and errors, the failure-mode ones alone are the errors.
        All = Verbose,
        All_except_Failure_Mode_Messages = WarningsAndErrors,
        Only_Failure_Mode_Messages = ErrorsOnly,
        Errors = ErrorsOnly,
    }
}
