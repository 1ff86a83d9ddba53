/*
 * Opens and closes a labelled command on the current session, so script actions are grouped
 * between the two calls.
 */
using OblaLio.UserInterface;
namespace OblaLio.Api.V16.Scripting.Internal
{
    using Session = OblaLio.UserInterface.Session;
    public static class TransactionHelper
    {
        public static void BeginCommand(string label)
        {
            Session.Current.StartCommand(label, true, false, false);
        }
        public static void EndCommand()
        {
            Session.Current.EndCommand(false, false);
        }
    }
}
