/*
 * Starts and ends a labelled command on the current session, with each call run through the
 * main-thread helper; BeginCommand should precede its matching EndCommand.
 */
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal
{
    using Session = OblaLio.UserInterface.Session;
    public static class TransactionHelper
    {
        public static void BeginCommand(string label)
        {
            ScriptHelper.ExecuteAllOnMainThread(delegate
            {
                Session.Current.StartCommand(label, true, false, false);
            });
        }

        public static void EndCommand()
        {
            ScriptHelper.ExecuteAllOnMainThread(delegate
            {
                Session.Current.EndCommand(false, false);
            });
        }
    }
}
