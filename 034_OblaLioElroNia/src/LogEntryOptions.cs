namespace OblaLio.ElroNia
{
    /// <summary>
    /// How a log entry is written.
    /// </summary>
    public enum LogEntryOptions
    {
        None = 0,

        /// <summary>
        /// The entry is written as given, with no indent in front of it.
        /// </summary>
        StripHeader = 1
    }
}
