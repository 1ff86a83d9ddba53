using System;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// A named command that runs one task through the session, so the change is undoable and
    /// journaled (under "ModifyCommand", with the journal options string as its signature).
    /// </summary>
    public class ModifyCommand : ICommand, ICompressibleCommand, IJournalCommand
    {
        private readonly ModifyCommandTask task;
        private readonly string name;
        private readonly bool compressible;
        private readonly string journalOptionsString;
        private readonly Func<string, string> journalBuildOptionStrFunc;

        /// <summary>
        /// Runs the task as a command named name; false when the session did not execute it.
        /// </summary>
        public static bool Execute(ModifyCommandTask task, string name, bool compressible = false, string journalOptionsString = null, Func<string, string> journalBuildOptionStrFunc = null)
        {
            return Session.Current.ExecuteCommand(new ModifyCommand(task, name, compressible, journalOptionsString, journalBuildOptionStrFunc));
        }

        /// <summary>
        /// Runs the task as a command named name; false when the session did not execute it.
        /// </summary>
        public static bool Execute(IModifyCommandTask task, string name, bool compressible = false, string journalOptionsString = null, Func<string, string> journalBuildOptionStrFunc = null)
        {
            return Execute(task == null ? null : new ModifyCommandTask(task.Invoke), name, compressible, journalOptionsString, journalBuildOptionStrFunc);
        }

        public ModifyCommand(ModifyCommandTask task, string name, bool compressible = false, string journalOptionsString = null, Func<string, string> journalBuildOptionStrFunc = null)
        {
            // The name becomes the command's name (undo list, journal); the task may be null.
            Argument.IsNotNull("name", name);

            this.task = task;
            this.name = name;
            this.compressible = compressible;
            this.journalOptionsString = journalOptionsString;
            this.journalBuildOptionStrFunc = journalBuildOptionStrFunc;
        }

        public string Name
        {
            get { return name; }
        }

        public void Prepare()
        {
        }

        public virtual void Apply()
        {
            if (task != null)
            {
                task.Invoke();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>
        /// A compressible command merges with a previous modify command of the same name.
        /// </summary>
        public bool IsCompressibleWith(ICommand previousCommand)
        {
            return compressible && previousCommand is ModifyCommand previous && previous.Name == name;
        }

        /// <summary>
        /// The journal options string, passed through the builder when one is given.
        /// </summary>
        public string Signature
        {
            get
            {
                if (journalOptionsString == null)
                    return string.Empty;
                return journalBuildOptionStrFunc != null ? journalBuildOptionStrFunc(journalOptionsString) ?? string.Empty : journalOptionsString;
            }
        }

        /// <summary>
        /// A command given journal options is journaled before it runs, so replay can read them.
        /// </summary>
        public bool IsJournaledBeforeExecuted
        {
            get { return journalOptionsString != null; }
        }
    }
}
