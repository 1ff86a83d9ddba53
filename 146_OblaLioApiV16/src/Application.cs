namespace OblaLio.Api.V16
{
    /// <summary>
    /// The application, with the member the V16 scripting calls: status messages, as V19's
    /// Application reports them through the program's application on the main thread.
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// Shows a message in the status area; messageHandler (may be null) runs when the user
        /// clicks the message.
        /// </summary>
        public static void ReportStatus(string message, StatusMessageType messageType, Task messageHandler)
        {
            System.Action report = () => ApplicationManager.Application.ReportStatus(message, messageType, messageHandler);
            if (InvokeHelper.InvokeRequired)
                InvokeHelper.Invoke(report);
            else
                report();
        }
    }
}
