namespace OblaLio.Api.V23
{
    /// <summary>
    /// Host application features of this API version; each static member forwards to the one
    /// ApplicationStatic instance. Holds the members this version's callers use (remote access for
    /// the session manager, status messages).
    /// </summary>
    public static class Application
    {
        private static ApplicationStatic Static
        {
            get { return ApplicationStatic.Instance; }
        }

        /// <summary>
        /// If true, another application can make a tcp connection and add the add-ins installed for
        /// that other application to this application.
        /// </summary>
        public static bool AllowRemoteAccess
        {
            get { return Static.AllowRemoteAccess; }
            set { Static.AllowRemoteAccess = value; }
        }

        /// <summary>
        /// Internal only; this is the port used for the remote access enabled by AllowRemoteAccess.
        /// </summary>
        internal static int TcpPort
        {
            get { return Static.TcpPort; }
        }

        /// <summary>
        /// Gets the application user options (a snapshot of the user settings); setting it writes
        /// the options back to the user settings.
        /// </summary>
        public static Options UserOptions
        {
            get { return Static.UserOptions; }
            set { Static.UserOptions = value; }
        }

        /// <summary>
        /// Runs a script file (.py or .scscript) on the main thread; false when the file does not exist, the
        /// script reports an error or throws.
        /// </summary>
        public static bool RunScript(string filename)
        {
            return Static.RunScript(filename);
        }

        /// <summary>
        /// Whether the program's licence covers the named feature; asks the program's own licence check.
        /// </summary>
        public static bool CheckLicense(string name)
        {
            return Static.CheckLicense(name);
        }

        /// <summary>
        /// Gets the main window of the application, to own the add-in's dialogs.
        /// </summary>
        public static System.Windows.Forms.IWin32Window MainWindow
        {
            get { return Static.MainWindow; }
        }

        /// <summary>
        /// Gets whether the application's main window is visible.
        /// </summary>
        public static bool IsVisible
        {
            get { return Static.IsVisible; }
        }

        /// <summary>
        /// Raised when the application is about to exit; a handler can cancel the exit (as V19's).
        /// </summary>
        public static event CancelHandler<System.EventArgs> ExitProposed
        {
            add { Static.Add_ExitProposed(new CancelHandlerShim<System.EventArgs>(value)); }
            remove { Static.Remove_ExitProposed(new CancelHandlerShim<System.EventArgs>(value)); }
        }

        /// <summary>
        /// Exits the application (as V19's): through Exit2, so the user may be asked and a handler
        /// of ExitProposed may cancel it.
        /// </summary>
        public static void Exit()
        {
            Static.Exit2();
        }

        /// <summary>
        /// Brings the application's main window to the front (as V19's).
        /// </summary>
        public static void BringToFront()
        {
            Static.BringToFront();
        }

        /// <summary>
        /// Gets or sets the prefix of the title bar (as V19's).
        /// </summary>
        public static string TitleBarPrefix
        {
            get { return Static.TitleBarPrefix; }
            set { Static.TitleBarPrefix = value; }
        }

        /// <summary>
        /// Raised when the application's exit has been agreed.
        /// </summary>
        public static event System.EventHandler<System.EventArgs> ExitAgreed
        {
            add { Static.Add_ExitAgreed(new EventHandlerShim<System.EventArgs>(value)); }
            remove { Static.Remove_ExitAgreed(new EventHandlerShim<System.EventArgs>(value)); }
        }

        /// <summary>
        /// Raised when the session changes: after each command that succeeds.
        /// </summary>
        public static event System.EventHandler<SessionChangedEventArgs> SessionChanged
        {
            add { Static.Add_SessionChanged(new EventHandlerShim<SessionChangedEventArgs>(value)); }
            remove { Static.Remove_SessionChanged(new EventHandlerShim<SessionChangedEventArgs>(value)); }
        }

        /// <summary>
        /// Reports a status message; the handler, if any, is called when the user clicks the message.
        /// </summary>
        public static void ReportStatus(string message, StatusMessageType messageType = StatusMessageType.Information, Task messageHandler = null)
        {
            // A null handler is replaced by an empty task, so the shim always wraps a task.
            Static.ReportStatus(message, messageType, new TaskShim(messageHandler ?? new Task(OblaLio.SessionCore.EmptyTask.Default)));
        }
    }
}
