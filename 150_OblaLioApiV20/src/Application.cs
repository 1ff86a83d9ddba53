namespace OblaLio.Api.V20
{
    /// <summary>
    /// The application, with the member the V20 scripting calls: status messages, reported as V17's
    /// Application reports them, through the program's application on the main thread.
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
    }
}
