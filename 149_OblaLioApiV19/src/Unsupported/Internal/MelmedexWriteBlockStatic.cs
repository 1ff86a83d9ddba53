/*
 * Runs caller-supplied tasks inside a command block of the current UI session. Both entry points
 * check the command text, open a block with StartBlock, run the task through ExecuteClientCode and
 * close the block with EndBlock in a finally, so the block is closed even when the task throws.
 * ExecuteTaskOnMainThread moves all of that onto the main thread, while ExecuteWithoutTracking
 * calls it directly on the calling thread with tracking ignored. A single lazily created instance
 * is shared through Instance.
 */
using System;
using OblaLio.Api.V19.Extensibility;
using OblaLio.Api.V19.Modeler;
using OblaLio.Api.V20.Scripting;
using OblaLio.UserInterface;

using Core = OblaLio.Core;

namespace OblaLio.Api.V19.Unsupported.Internal
{
    internal class MelmedexWriteBlockStatic : RemoteStatic
    {
        private static MelmedexWriteBlockStatic instance;

        public static MelmedexWriteBlockStatic Instance
        {
            get { return instance ?? (instance = SingleCall.Create<MelmedexWriteBlockStatic>()); }
        }

        public void ExecuteTaskOnMainThread(string commandText, TaskShim shim, bool addToLastCommand)
        {
            Argument.StringIsNotEmpty("commandText", commandText);
            Argument.StringIsNotTrimmable("commandText", commandText);

            ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                StartBlock(null, commandText, false);
                try
                {
                    ExecuteClientCode(new Task(shim.Execute));
                }
                finally
                {
                    EndBlock(null, addToLastCommand);
                }
            });
        }

        /// <summary>
        /// Unlike ExecuteTaskOnMainThread, this does not switch to the main thread, and it passes
        /// true for ignoreTracking when the block is started.
        /// </summary>
        public void ExecuteWithoutTracking(string commandText, TaskShim shim, bool addToLastCommand)
        {
            Argument.StringIsNotEmpty("commandText", commandText);
            Argument.StringIsNotTrimmable("commandText", commandText);

            StartBlock(null, commandText, true);
            try
            {
                ExecuteClientCode(new Task(shim.Execute));
            }
            finally
            {
                EndBlock(null, addToLastCommand);
            }
        }

        public void StartBlock(Command command, string commandText, bool ignoreTracking = false)
        {
            OblaLio.UserInterface.Session.Current.StartCommand(Command.Unwrap("command", command), commandText, true, ignoreTracking, false);
        }

        /// <summary>
        /// Unused bodies and documents are deleted and the session update state is created before
        /// EndCommand, so these steps happen while the command is still open.
        /// </summary>
        public void EndBlock(Command command, bool addToLastCommand)
        {
            NewBodies.DeleteUnusedBodies();
            NewDocuments.DeleteUnusedDocuments();
            OblaLio.UserInterface.Session.Current.CreateSessionUpdateState();
            OblaLio.UserInterface.Session.Current.EndCommand(Command.Unwrap("command", command), addToLastCommand, false);
        }

        /// <summary>
        /// Lock, command and cancellation exceptions are caught here, and only the first two are
        /// reported as status text, and only when they carry a non-empty message. Any other
        /// exception propagates to the caller, whose finally still ends the block.
        /// </summary>
        public static void ExecuteClientCode(Task task)
        {
            try
            {
                task();
            }
            catch (LockedException lockedException)
            {
                string errString = lockedException.OriginalMessage;
                if (!string.IsNullOrEmpty(errString))
                    OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(errString);
            }
            catch (CommandException commandException)
            {
                string errString = commandException.Message;
                if (!string.IsNullOrEmpty(errString))
                    ApplicationStatic.Instance.ReportStatus(errString, commandException.MessageType, commandException.TaskShim);
            }
            catch (OperationCanceledException e)
            {
                string.IsNullOrEmpty(e.Message);
            }
        }
    }
}
