using System;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Provides write access to the document through write blocks.
    /// </summary>
    /// <remarks>
    /// While using functions marked with the tag <c>Requires Write Access</c>, be sure to enclose these actions in write block by using <see cref="ExecuteTask(string,Task)">WriteBlock.ExecuteTask </see> or <see cref="AppendTask">WriteBlock.AppendTask </see>.
    /// </remarks>
    public static class WriteBlock
    {
        /// <summary>
        /// All calls go to a single lazily created WriteBlockStatic.
        /// </summary>
        private static WriteBlockStatic Static => WriteBlockStatic.Instance;

        /// <summary>
        /// Gets a value that indicates whether write access is available.
        /// </summary>
        /// <remarks>
        /// Write access is not available while another command is in progress.
        /// Always check this value before calling <see cref="ExecuteTask(String,Task)"/> or <see cref="AppendTask"/>.
        /// </remarks>
        public static bool IsAvailable => !OblaLio.UserInterface.Session.Current.InCommand;

        /// <summary>
        /// Executes code in a write block. Code containing this command is externally undoable
        /// as a single unit.  If the task fails, the write block is cancelled, leaving the model unchanged.
        /// </summary>
        /// <param name="text">
        /// The text that appears after Undo or Redo in the menu and in tooltips.
        /// </param>
        /// <param name="task">
        /// Representative function that is executed as a single "undo" block.
        /// </param>
        public static void ExecuteTask(string text, Task task)
        {
            // A null task is skipped silently: no block is started and nothing is added to the
            // undo history.
            if (task != null)
            {
                Static.ExecuteTask(text, new TaskShim(task), false);
            }
        }

        /// <summary>
        /// Executes code in a write block that is appended to the previous command.  It cannot be undone separately as a separate action.
        /// </summary>
        /// <param name="task">
        /// Representative function that is executed as part of the previous "undo" block.
        /// </param>
        public static void AppendTask(Task task)
        {
            if (task != null)
            {
                // The fixed text "AppendTask" only has to pass the non-empty check; the block is
                // merged into the last command.
                Static.ExecuteTask("AppendTask", new TaskShim(task), addToLastCommand: true);
            }
        }

        /// <summary>
        /// Gets a value that indicates whether the write block is active.
        /// </summary>
        public static bool IsActive => Static.IsActive;

        /// <summary>
        /// Gets a value that indicates whether the write block has been interrupted.
        /// </summary>
        /// <remarks>
        /// Long-running write blocks check the value to determine if they should stop.
        /// </remarks>
        public static bool IsInterrupted => Static.IsInterrupted;
    }
}
