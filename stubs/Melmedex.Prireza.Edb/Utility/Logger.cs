// Stand-in for the electronics layout database library's Logger: each message goes to the logger set on the
// library's ErrorManager, with its severity.
using System;

namespace Melmedex.Prireza.Edb.Utility
{
    public static class Logger
    {
        public static void Info(string message, string module = "")
        {
            Log(Severity.Message, message, module);
        }

        public static void Warning(string message, string module = "")
        {
            Log(Severity.Warning, message, module);
        }

        public static void Error(string message, string module = "")
        {
            Log(Severity.Error, message, module);
        }

        private static void Log(Severity severity, string message, string module)
        {
            Action<Severity, string, string> logger = ErrorManager.LoggerWithStack;
            if (logger != null)
            {
                logger(severity, string.IsNullOrEmpty(module) ? message : module + ": " + message, Environment.StackTrace);
            }
        }
    }
}
