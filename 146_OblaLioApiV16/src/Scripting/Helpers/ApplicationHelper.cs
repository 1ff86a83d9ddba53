#pragma warning disable 1591

namespace OblaLio.Api.V16.Scripting.Helpers
{
    using UserInterface;

    /// <summary>
    /// General helper methods for Application
    /// </summary>
    public class ApplicationHelper
    {
        /// <summary>
        /// Reports a popup error
        /// </summary>
        /// <param name="message">The message to be displayed</param>
        public static void ReportError(string message)
        {
            // A null third argument is passed to every report call in this class.
            Application.ReportStatus(message, StatusMessageType.Error, null);
        }

        /// <summary>
        /// Reports a popup warning
        /// </summary>
        /// <param name="message">The message to be displayed</param>
        public static void ReportWarning(string message)
        {
            Application.ReportStatus(message, StatusMessageType.Warning, null);
        }

        /// <summary>
        /// Reports a popup information
        /// </summary>
        /// <param name="message">The message to be displayed</param>
        public static void ReportInformation(string message)
        {
            Application.ReportStatus(message, StatusMessageType.Information, null);
        }

        /// <summary>
        /// Clears the output console of the python editor
        /// </summary>
        public static void ClearOutput()
        {
            // Clears output only in the active scripting environment of the current session.
            Session.Current.ScriptingContext.ActiveEnvironment.ClearOutput();
        }
    }
}
