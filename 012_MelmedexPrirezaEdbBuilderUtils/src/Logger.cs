/*
 * Writes timestamped, level-tagged lines through System.Diagnostics.Trace to a file listener that
 * ConfigureLogger sets up, and can also route the Edb ErrorManager's messages here. Error, Warning
 * and Info all pass their text to WriteEntry, and LogEdb maps Edb severities onto them.
 * ConfigureLogger must run before logging for entries to reach the file, and the static Disable
 * flag suppresses every entry.
 */
using System;
using Melmedex.Prireza.Edb;

namespace Melmedex.Prireza.EdbBuilderUtils
{
    public static class Logger
    {
        /// <summary>
        /// When true, WriteEntry returns before writing, so nothing is traced at any level.
        /// </summary>
        public static bool Disable;
        public static void ConfigureLogger(string logFile, bool configEdbLogger = true)
        {
            // Each call adds another listener, so calling this twice sends every entry to both
            // files.
            System.Diagnostics.Trace.Listeners.Add(new System.Diagnostics.TextWriterTraceListener(logFile));
            System.Diagnostics.Trace.AutoFlush = true;
            System.Diagnostics.Trace.AutoFlush = true;
            if (configEdbLogger)
            {
                ErrorManager.LoggerWithStack = (severity, msg, stack) => LogEdb(severity, msg, stack);
                ErrorManager.DisableLoggedErrorDialog();
            }
        }

        #region Logger Methods -- should be consistent with log4net.

        public static void Error(string message, string module = "")
        {
            WriteEntry(message, "ERROR", module);
        }

        public static void Error(Exception ex, string module = "")
        {
            // Only the exception's Message is logged; its stack trace and inner exceptions are not
            // written.
            WriteEntry(ex.Message, "ERROR", module);
        }

        public static void Warning(string message, string module = "")
        {
            WriteEntry(message, "WARN", module);
        }

        public static void Info(string message, string module = "")
        {
            WriteEntry(message, "INFO", module);
        }
        #endregion

        #region Private methods

        public static void LogEdb(Severity severity, string msg, string stack)
        {
            // Error and Fatal both become ERROR entries; a severity value matching no case is
            // dropped silently.
            switch (severity)
            {
                case Severity.Message:
                    // The Edb stack trace is folded into the message body after a line break.
                    Info(msg + Environment.NewLine + stack + Environment.NewLine);
                    break;
                case Severity.Warning:
                    Warning(msg + Environment.NewLine + stack + Environment.NewLine);
                    break;
                case Severity.Error:
                case Severity.Fatal:
                    Error(msg + Environment.NewLine + stack + Environment.NewLine);
                    break;
            }
        }

        private static void WriteEntry(string message, string type, string module)
        {
            if(Disable)
                  return;
            // The timestamp carries milliseconds, so entries written within the same second stay
            // ordered in the file.
            System.Diagnostics.Trace.WriteLine($@"{DateTime.Now:yyyy-MM-dd HH:mm:ss,fff} - {type} - {message}");
        }
        #endregion
    }
}
