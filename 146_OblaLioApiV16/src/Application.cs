namespace OblaLio.Api.V16
{
    /// <summary>
    /// The application, with the members the V16 scripting and add-ins call: status messages, as V19's
    /// Application reports them through the program's application on the main thread, licences and user options.
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// Shows a message in the status area; messageHandler (may be null) runs when the user
        /// clicks the message.
        /// </summary>
        public static void ReportStatus(string message, StatusMessageType messageType, Task messageHandler)
        {
            System.Action report = () => ApplicationManager.Application.ReportStatus(message, messageType, messageHandler == null ? null : new OblaLio.Task(messageHandler));
            if (InvokeHelper.InvokeRequired)
                InvokeHelper.Invoke(report);
            else
                report();
        }

        /// <summary>
        /// Whether the program holds the licence of that name.
        /// </summary>
        public static bool CheckLicense(string name)
        {
            return ApplicationManager.Application.CheckLicense(name);
        }

        /// <summary>
        /// The user options, as they stand now.
        /// </summary>
        public static Options UserOptions
        {
            get { return new Options(UserSettings.Default); }
        }
    }
}
