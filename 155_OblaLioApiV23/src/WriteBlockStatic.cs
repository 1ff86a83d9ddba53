/*
 * Runs API write blocks as session commands: ExecuteTask checks the command text, starts a
 * command, runs the client task, then ends the command on success or aborts it otherwise.
 * ExecuteClientCode turns locked, command and cancellation exceptions into a false result after
 * reporting any message. WriteBlock calls through the Instance singleton, while
 * TemporaryWriteBlock uses only the static ExecuteClientCode.
 */
using System;
using OblaLio.SessionCore;
using static OblaLio.UserInterface.ScriptHelper;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
    /// <exclude/>
	internal class WriteBlockStatic : RemoteStatic
	{
        private static WriteBlockStatic instance;

        /// <summary>
        /// Lazily created through SingleCall.Create on first use and reused afterwards.
        /// </summary>
        public static WriteBlockStatic Instance => instance ?? (instance = SingleCall.Create<WriteBlockStatic>());

        #region general,GENERAL_OPT
        /// <exclude/>
		public void ExecuteTask(string commandText, TaskShim shim, bool addToLastCommand)
        {
            // The text is checked before StartBlock, so text failing either check throws without
            // opening a command.
            Argument.StringIsNotEmpty(nameof(commandText), commandText);
            Argument.StringIsNotTrimmable(nameof(commandText), commandText);
            StartBlock(null, commandText);
            var success = false;
            try
            {
                // Any exception other than the three that ExecuteClientCode catches leaves success
                // false, so the finally aborts the block and the exception still propagates.
                success = ExecuteClientCode(new Task(shim.Execute));
            }
            finally
            {
                if (success)
                {
                    EndBlock(null, addToLastCommand);
                }
                else
                {
                    AbortBlock();
                }
            }
        }

        /// <exclude/>
		public void StartBlock(Command command, string commandText)
        {
            ExecuteAllOnMainThread(() => OblaLio.UserInterface.Session.Current.StartCommand(Command.Unwrap("command", command), commandText, true, false, false));
        }

        /// <exclude/>
		public void EndBlock(Command command, bool addToLastCommand)
        {
            // Unused bodies are kept only when running as a service with KeepBodies set; in every
            // other case they are deleted before the command ends.
            if (RuntimeHelper.Current != RuntimeEnvironment.Service || !WriteBlockOptions.KeepBodies)
            {
                Modeler.NewBodies.DeleteUnusedBodies();
            }
            NewDocuments.DeleteUnusedDocuments();
            OblaLio.UserInterface.Session.Current.CreateSessionUpdateState();
            ExecuteAllOnMainThread(() => OblaLio.UserInterface.Session.Current.EndCommand(Command.Unwrap("command", command), addToLastCommand, false));
        }

        /// <exclude/>
		public void AbortBlock()
        {
            // Unlike EndBlock, abort deletes unused bodies regardless of KeepBodies.
            Modeler.NewBodies.DeleteUnusedBodies();
            NewDocuments.DeleteUnusedDocuments();
            ExecuteAllOnMainThread(
                () => ((OblaLio.SessionCore.ISessionCore)OblaLio.UserInterface.Session.Current).AbortCommand(true, false));
        }

        /// <exclude/>
        public static bool ExecuteClientCode(Task task)
	    {
            try
	            {
		            task();
	            }
	        catch(LockedException e)
	            {
		            string originalMessage = e.OriginalMessage;
		            // A null or empty message is not reported, but the block still fails.
		            if(!string.IsNullOrEmpty(originalMessage))
		            {
		                OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(originalMessage);
		            }
		            return false;
	            }
	        catch(CommandException e)
	            {
		            string message = e.Message;
		            if(!string.IsNullOrEmpty(message))
		            {
                        ApplicationStatic.Instance.ReportStatus(message, e.MessageType, e.TaskShim);
		            }
		            return false;
	            }
	        catch(OperationCanceledException)
	            {
		            return false;            
	            }
	       
	       // Reached only when the task returns normally.
	       return true;
	    }

        /// <exclude/>
        public bool IsActive => BlockIsActive;

        /// <exclude/>
        public static bool BlockIsActive => ((OblaLio.SessionCore.ISessionCore)OblaLio.UserInterface.Session.Current).ApiCommandIsInProgress  || TemporaryWriteBlock.IsActive;
        #endregion


        #region general,IPL_DECLARATIONS
        /// <exclude/>
        internal bool IsInterrupted => OblaLio.UserInterface.Session.Current.Interrupted;
        #endregion

    }
}
