/*
 * Shares a live session by mail or clipboard. Both paths build the same session link from the
 * configured server base address, a page name chosen from the configured server, and the session
 * id as the query. The mail body adds invitation and feedback text from resources, and a feedback
 * link that also carries the session id.
 */
using System;
using System.Windows.Forms;
using OblaLio.Connect;

namespace OblaLio.UserInterface
{
    class ConnectFormHelper
    {
        public static void CreateEmailMessage(Type outlookAssemblyType, string sessionId, Tuple<int, int, int> versionInfo)
        {
            // The feedback resource text goes through escape processing before it is joined, while
            // the invitation text is used as stored.
            string message = Properties.Resources.ConnectMailButtonPleaseJoinMySession
            + BuildServerUrlWithPageName(sessionId, versionInfo)
            + StringHelper.ProcessEscapes(Properties.Resources.ConnectMailButtonToProvideFeedbackPleaseVisit)
            + @"http://www.vendor.example/en/Mkting/session_feedback.aspx?session=" + sessionId;

            MainFormHelper.CreateNewOutlookEmailMessage(outlookAssemblyType, Properties.Resources.OblaLioConnectInvitation, message, "", "", false);
        }

        public static void CopyToClipboard(string sessionId, Tuple<int, int, int> versionInfo)
        {
            // Clipboard errors are swallowed, so a failed copy leaves the caller running with the
            // clipboard unchanged.
            try
            {
                Clipboard.SetText(BuildServerUrlWithPageName(sessionId, versionInfo));
            }
            catch (Exception)
            {
                // ignored
            }

        }

        private static string BuildServerUrlWithPageName(string sessionId, Tuple<int, int, int> versionInfo)
        {
            string appVersion = String.Empty;

            // Two particular server host names, compared without regard to case, select the
            // development page; any other configured address gets the regular page.
            if (UserSettings.Default.ConnectServerAddress.Equals("beta.review-cloud.example", StringComparison.InvariantCultureIgnoreCase)
                || UserSettings.Default.ConnectServerAddress.Equals("localhost", StringComparison.InvariantCultureIgnoreCase))
            {
                appVersion = "LiveReviewDev.aspx";
            }
            else
            {
                appVersion = "LiveReview.aspx";
            }

            // For a session id "abc" the result is the generated base address, a slash, the page
            // name, "?abc".
            return OblaLioWebSocketClient.GenerateHTTP() + "/" + appVersion + "?" + sessionId;
        }
    }
}
