/*
 * Runs client tasks inside a session command so their model changes form one undo step, and
 * reports whether such a block or a temporary one is active. ExecuteTask checks the command text
 * and starts a command on the main thread. It then runs the task through ExecuteClientCode and
 * ends the command on success or aborts it otherwise. Both paths first delete unused new bodies
 * and documents. TemporaryWriteBlock keeps a nesting count so that BlockIsActive also holds while
 * its tasks run.
 */
using System;
using SC = OblaLio.Api.V19;
namespace OblaLio.Api.V19
{
    internal class WriteBlockStatic : RemoteStatic
    {
        private static WriteBlockStatic instance;
        public static WriteBlockStatic Instance
        {
            get { return instance ?? (instance = SingleCall.Create<WriteBlockStatic>()); }
        }

        public void ExecuteTask(string commandText, TaskShim shim, bool addToLastCommand)
        {
            // These checks run before StartBlock, so rejected text leaves no command open.
            Argument.StringIsNotEmpty("commandText", commandText);
            Argument.StringIsNotTrimmable("commandText", commandText);

            StartBlock(null, commandText);

            // success stays false if ExecuteClientCode throws an exception it does not catch, so
            // the finally block aborts the command in that case too.
            bool success = false;
            try
            {
                success = ExecuteClientCode(new Task(shim.Execute));
            }
            finally
            {
                // addToLastCommand reaches EndCommand; WriteBlock.AppendTask passes true so the
                // changes merge into the previous command.
                if (success)
                    EndBlock(null, addToLastCommand);
                else
                    AbortBlock();
            }
        }

        public void StartBlock(SC.Command command, string commandText)
        {
            OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread(delegate
            {
                OblaLio.UserInterface.Session.Current.StartCommand(SC.Command.Unwrap("command", command), commandText, true, false, false);
            });
        }

        public void EndBlock(SC.Command command, bool addToLastCommand)
        {
            SC.Modeler.NewBodies.DeleteUnusedBodies();
            SC.NewDocuments.DeleteUnusedDocuments();
            // The session update state is created on the calling thread before EndCommand is
            // queued to the main thread.
            OblaLio.UserInterface.Session.Current.CreateSessionUpdateState();

            OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread(delegate
            {
                OblaLio.UserInterface.Session.Current.EndCommand(SC.Command.Unwrap("command", command), addToLastCommand, false);
            });
        }

        public void AbortBlock()
        {
            SC.Modeler.NewBodies.DeleteUnusedBodies();
            SC.NewDocuments.DeleteUnusedDocuments();

            OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread(delegate
            {
                return ((OblaLio.SessionCore.ISessionCore)OblaLio.UserInterface.Session.Current).AbortCommand(true, false);
            });
        }

        /// <summary>
        /// Locked, command and cancellation exceptions become a false result after any non-empty
        /// message is reported. Any other exception propagates to the caller.
        /// </summary>
        public static bool ExecuteClientCode(Task task)
        {
            try
            {
                task();
            }
            catch (LockedException e)
            {
                string message = e.OriginalMessage;
                if (!string.IsNullOrEmpty(message))
                    OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(message);
                return false;
            }
            catch (CommandException e)
            {
                // Unlike the locked case, which goes to the session status queue, this message
                // goes through ApplicationStatic along with its message type and the exception's
                // TaskShim.
                string message = e.Message;
                if (!string.IsNullOrEmpty(message))
                    ApplicationStatic.Instance.ReportStatus(message, e.MessageType, e.TaskShim);
                return false;
            }
            catch (OperationCanceledException)
            {
                return false;
            }

            return true;
        }

        public bool IsActive
        {
            get { return BlockIsActive; }
        }

        public static bool BlockIsActive
        {
            get { return ((OblaLio.SessionCore.ISessionCore)OblaLio.UserInterface.Session.Current).ApiCommandIsInProgress || TemporaryWriteBlock.IsActive; }
        }

        internal bool IsInterrupted
        {
            get { return OblaLio.UserInterface.Session.Current.Interrupted; }
        }
    }

    internal static class TemporaryWriteBlock
    {
        private static int nestingLevel;

        public static bool IsActive
        {
            get { return nestingLevel > 0; }
        }

        public static T Result<T>(GetValue<T> getResult)
        {
            T result = default(T);
            // If ExecuteClientCode swallows an exception, result keeps default(T), for example 0
            // for int or null for a reference type.
            Execute(delegate { result = getResult(); });

            return result;
        }

        public static void Execute(Task task)
        {
            // The count rises before the task and falls in finally, so a throwing task cannot
            // leave IsActive stuck on. With two nested calls the count reaches 2, and IsActive
            // stays true until both have returned.
            ++nestingLevel;
            try
            {
                WriteBlockStatic.ExecuteClientCode(task);
            }
            finally
            {
                --nestingLevel;
            }
        }
    }
}
