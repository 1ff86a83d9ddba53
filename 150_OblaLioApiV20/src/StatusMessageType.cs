namespace OblaLio.Api.V20
{
    /// <summary>
    /// Indicates the severity of a status message (as V19's, with the same values).
    /// </summary>
    public enum StatusMessageType
    {
        /// <summary>
        /// The message represents an error.
        /// </summary>
        Error = 0,

        /// <summary>
        /// The message represents a warning.
        /// </summary>
        Warning = 1,

        /// <summary>
        /// The message represents information.
        /// </summary>
        Information = 2,
    }
}
