using System;

namespace OblaLio
{
    /// <summary>
    /// Thrown at start-up when the user configuration cannot be read; the message names the
    /// configuration file and the inner exception is the original failure.
    /// </summary>
    public class ConfigurationStartupException : Exception
    {
        public ConfigurationStartupException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
