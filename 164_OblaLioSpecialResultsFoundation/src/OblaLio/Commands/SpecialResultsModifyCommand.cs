using System;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Modify command to allow Journaling
    /// </summary>
    public class SpecialResultsModifyCommand : ICommand, ICompressibleCommand, IJournalCommand
    {
        private ModifyCommandTask task;
        private string name;
        private bool compressible;
        private string journalOptionsString;
        private Func<string, string> journalBuildOptionStrFunc;

        /// <summary>
        /// Runs this command.
        /// </summary>
        public static bool Execute(ModifyCommandTask task, string name, bool compressible = false, string journalOptionsString = null, Func<string, string> journalBuildOptionStrFunc = null)
        {
            var command = new SpecialResultsModifyCommand(task, name, compressible, journalOptionsString, journalBuildOptionStrFunc);
            // Running the command through the session puts it in the journal and undo history,
            // instead of calling the task directly.
            return Session.Current.ExecuteCommand(command);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpecialResultsModifyCommand"/> class.
        /// </summary>
        private SpecialResultsModifyCommand(ModifyCommandTask task, string name, bool compressible, string journalOptionsString, Func<string, string> journalBuildOptionStrFunc)
        {
            // The name is required because it becomes the command name; the task itself may be
            // null.
            Argument.IsNotNull("name", name);

            this.task = task;
            this.name = name;
            this.compressible = compressible;
            this.journalOptionsString = journalOptionsString;
            this.journalBuildOptionStrFunc = journalBuildOptionStrFunc;
        }

        /// <summary>
        /// Gets the name of this command.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Prepares this command.
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// Runs this command.
        /// </summary>
        public virtual void Apply()
        {
            // A null task leaves nothing to run, but the command still executes and is recorded.
            if (task != null)
            {
                task.Invoke();
            }
        }

        /// <summary>
        /// Completes this command.
        /// </summary>
        public void Complete()
        {
        }

        /// <summary>
        /// Releases temporary resources after this command has executed.
        /// </summary>
        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Gets whether this command was aborted.
        /// </summary>
        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>
        /// Compress commands.
        /// </summary>
        public bool IsCompressibleWith(ICommand previousCommand)
        {
            // Compression merges the command only with an earlier command of the same type, and
            // only when this one was made compressible.
            return compressible && previousCommand is SpecialResultsModifyCommand;
        }

        /// <summary>
        /// Expose Signature as a property for custom journal records.
        /// </summary>
        public string Signature
        {
            // With no options string the signature is empty; a missing builder function also gives
            // an empty signature.
            get { return journalOptionsString == null ? string.Empty : journalBuildOptionStrFunc?.Invoke(journalOptionsString) ?? string.Empty; }
        }

        /// <summary>
        /// Expose whether the journal should be built prior to the command execution.
        /// </summary>
        public bool IsJournaledBeforeExecuted
        {
            // Supplying an options string is what makes the command journal itself before it runs.
            get { return journalOptionsString != null; }
        }
    }
}
