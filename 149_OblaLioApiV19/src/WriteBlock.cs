using SC = OblaLio.Api.V19;
namespace OblaLio.Api.V19
{
    /// <summary>
    /// Provides write access to the model to allow a batch of commands to
    /// be executed within one undo operation.
    /// </summary>
    public static class WriteBlock
    {
        # region Static
        /// <summary>
        /// Gets the associated <see cref="WriteBlockStatic"/>
        /// </summary>
        private static WriteBlockStatic Static
        {
            // Shared singleton, created on first access by WriteBlockStatic.Instance.
            get { return WriteBlockStatic.Instance; }
        }
    # endregion

    # region Properties / Delegates
        /// <summary>
        /// Gets a value indicating if a <see cref="WriteBlock"/> is available.
        /// </summary>
        public static bool IsAvailable
        {
            // A block can only be started when the session is not already in a command.
            get { return !OblaLio.UserInterface.Session.Current.InCommand; }
        }

        /// <summary>
        /// Executes the given task in a <see cref="WriteBlock"/>.
        /// </summary>
        /// <param name="text">The text associated with the task.  This is used
        /// in the Undo/Redo menu.</param>
        /// <param name="task">The task that contains all Modeler and Design calls to execute</param>
        public static void ExecuteTask(string text, Task task)
        {
            // A null task is silently ignored: no command is started and no undo entry is created.
            if (task == null)
                return;

            // false starts a separate undo step named by text.
            Static.ExecuteTask(text, new TaskShim(task), false);
        }

        /// <summary>
        /// Executes the given task in a <see cref="WriteBlock"/>.  Unlike with <see cref="ExecuteTask(string, Task)"/>, 
        /// modelling operations are appended to the last <see cref="ICommand">command</see>. 
        /// </summary>
        /// <param name="task">The task that contains all Modeler and Design calls to execute</param>
        public static void AppendTask(Task task)
        {
            // Null tasks are ignored here too, so nothing is appended.
            if (task == null)
                return;

            // The fixed text satisfies the non-empty check; with addToLastCommand true the work
            // joins the last command instead of creating a new undo entry.
            Static.ExecuteTask("AppendTask", new TaskShim(task), true);
        }

        /// <summary>
        /// Returns <see langword="true"/> if a <see cref="WriteBlock" /> is
        /// currently active, which will be when <see cref="Task" />
        /// delegates execute. You can check this value in places where the API
        /// might be called, such as during STEP export.
        /// </summary>
        public static bool IsActive
        {
            // Also true inside a TemporaryWriteBlock, not only inside ExecuteTask.
            get { return Static.IsActive; }
        }

        /// <summary>
        /// True if a task is interrupted. Methods that generally take a long
        /// time to complete should check this flag regularly and return as
        /// quickly as it is true.
        /// </summary>
        public static bool IsInterrupted
        {
            // Reads the session flag on each access, so long tasks must poll it repeatedly.
            get { return Static.IsInterrupted; }
        }
        #endregion

    }
}
