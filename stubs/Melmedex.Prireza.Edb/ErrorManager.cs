// Stand-in for the electronics layout database library's ErrorManager: where the library reports its messages. No
// database engine stands behind it, so nothing is ever reported; the logger set is kept.
using System;

namespace Melmedex.Prireza.Edb
{
    public static class ErrorManager
    {
        /// <summary>
        /// Receives each message the library logs, with its severity and the stack it was logged from.
        /// </summary>
        public static Action<Severity, string, string> LoggerWithStack { get; set; }

        /// <summary>
        /// Whether the library shows its own dialog for a logged error.
        /// </summary>
        internal static bool LoggedErrorDialogEnabled { get; private set; } = true;

        /// <summary>
        /// Stops the library from showing its own dialog for a logged error.
        /// </summary>
        public static void DisableLoggedErrorDialog()
        {
            LoggedErrorDialogEnabled = false;
        }
    }
}
