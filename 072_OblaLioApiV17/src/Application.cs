namespace OblaLio.Api.V17
{
    /// <summary>
    /// The application, with the members the V17 scripting and add-ins call: status messages, reported as V16's
    /// Application reports them, through the program's application on the main thread, and user options.
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// Shows a message in the status area; messageHandler (may be null) runs when the user
        /// clicks the message.
        /// </summary>
        public static void ReportStatus(string message, StatusMessageType messageType, Task messageHandler)
        {
            System.Action report = () => ApplicationManager.Application.ReportStatus(message, messageType.GetInternalType(), messageHandler);
            if (InvokeHelper.InvokeRequired)
                InvokeHelper.Invoke(report);
            else
                report();
        }

        /// <summary>
        /// The user options, as they stand now (as V16's).
        /// </summary>
        public static Options UserOptions
        {
            get { return new Options(UserSettings.Default); }
        }
    }
}
