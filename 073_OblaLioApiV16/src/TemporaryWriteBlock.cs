using System;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Runs client code of the V16 scripting that reads or writes the document outside a command
    /// (as V17's): a locked document or a cancellation ends the code with the default result, the
    /// lock's message going to the status bar; any other exception reaches the caller.
    /// </summary>
    internal static class TemporaryWriteBlock
    {
        public static T Result<T>(GetValue<T> getResult)
        {
            T result = default(T);
            try
            {
                result = getResult();
            }
            catch (LockedException e)
            {
                string originalMessage = e.OriginalMessage;
                if (!string.IsNullOrEmpty(originalMessage))
                {
                    OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(originalMessage);
                }
            }
            catch (OperationCanceledException)
            {
            }
            return result;
        }
    }
}
