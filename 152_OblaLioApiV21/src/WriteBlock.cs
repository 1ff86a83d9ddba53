using System;

namespace OblaLio.Api.V21
{
    /// <summary>
    /// Runs client code in a command of its own, as V16's and V23's WriteBlock: the command is
    /// started before the code and ended after it (one undo step named by the text), so the API's
    /// write calls are allowed inside it, or aborted when the code ends on a locked document or a
    /// cancellation (the lock's message goes to the status bar). Any other exception aborts the
    /// command and reaches the caller.
    /// </summary>
    public static class WriteBlock
    {
        /// <summary>
        /// Executes the task in a write block; a null task does nothing.
        /// </summary>
        public static void ExecuteTask(string text, Task task)
        {
            if (task == null)
                return;
            if (string.IsNullOrEmpty(text) || text.Trim() != text)
                throw new ArgumentException("The text must be non-empty and have no leading or trailing spaces.", "text");

            var session = OblaLio.UserInterface.Session.Current;
            OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread(delegate
            {
                session.StartCommand(null, text, true, false, false);
            });

            bool success = false;
            try
            {
                task();
                success = true;
            }
            catch (LockedException e)
            {
                string message = e.OriginalMessage;
                if (!string.IsNullOrEmpty(message))
                    session.StatusQueue.ReportStatus(message);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                if (success)
                    OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread(delegate
                    {
                        session.EndCommand(null, false, false);
                    });
                else
                    OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread(delegate
                    {
                        return ((OblaLio.SessionCore.ISessionCore)session).AbortCommand(true, false);
                    });
            }
        }
    }
}
