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
    }
}
