namespace OblaLio.ElroNia
{
    public static class CyroTraLoggerExtensions
    {
        /// <summary>
        /// Writes the entry and a line break. StripHeader writes it at tab level 0, with no indent;
        /// None writes it at the logger's default level.
        /// </summary>
        public static void WriteLogEntryLine(this ICyroTraLogger logger, string entry, LogEntryOptions options)
        {
            if (options == LogEntryOptions.StripHeader)
                logger.WriteLogEntryLine(entry, 0);
            else
                logger.WriteLogEntryLine(entry);
        }
    }
}
