namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Type of status for a <see cref="IStatusHistoryItemViewModel"/>
    /// </summary>
    public enum StatusHistoryItemType
    {
        /// <summary>
        /// Normal error
        /// </summary>
        Error,
        /// <summary>
        /// Normal information
        /// </summary>
        Information,
        /// <summary>
        /// Normal warning
        /// </summary>
        Warning,
        /// <summary>
        /// Dynamic Error
        /// </summary>
        DynamicError,
        /// <summary>
        /// Dynamic Information
        /// </summary>
        DynamicInformation,
        /// <summary>
        /// Dynamic Warning
        /// </summary>
        DynamicWarning,
        /// <summary>
        /// Dynamic Time Information
        /// </summary>
        DynamicTimeInformation,
        /// <summary>
        /// A command or message that succeeded
        /// </summary>
        Success,
        /// <summary>
        /// A command or message that failed
        /// </summary>
        Failure,
        /// <summary>
        /// A plain message
        /// </summary>
        Message,
        /// <summary>
        /// A question to the user
        /// </summary>
        Query,
        /// <summary>
        /// Progress of a running command
        /// </summary>
        Progress,
        /// <summary>
        /// Information shown without asking for attention
        /// </summary>
        PassiveInformation,
        /// <summary>
        /// Warning shown without asking for attention
        /// </summary>
        PassiveWarning,
        /// <summary>
        /// Outcomes of a user action
        /// </summary>
        ActionSuccess,
        ActionFailure,
        ActionWarning,
        /// <summary>
        /// Outcomes reported by a message
        /// </summary>
        MessageSuccess,
        MessageFailure,
        MessageWarning,
        /// <summary>
        /// The user's input could not be used
        /// </summary>
        UserInputFailure,
        /// <summary>
        /// Debug output. It stays last: the history shows the types below it.
        /// </summary>
        Debug,
    }
}
