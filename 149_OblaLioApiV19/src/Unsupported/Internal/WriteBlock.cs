namespace OblaLio.Api.V19.Unsupported.Internal
{
    using System;

    using OblaLio.Api.V19.Extensibility;

    using OblaLio.Api.V20.Scripting;
    using OblaLio.UserInterface;

    /// <summary>
    /// A class containing a method that ensures WriteBlock safety on external threads.
    /// </summary>
    public class WriteBlock
    {
        private static MelmedexWriteBlockStatic MelmedexWriteBlockStatic
        {
            get { return Unsupported.Internal.MelmedexWriteBlockStatic.Instance; }
        }

        /// <summary>
        /// Executes the provided <see cref="T:System.Action"/> inside a properly-stated WriteBlock. Should be used only when absolutely necessary.
        /// </summary>
        /// <param name="text">The command text.</param>
        /// <param name="task">The <see cref="T:System.Action"/> that will be executed inside a block.</param>
        public static void ExecuteTaskOnMainThread(string text, Task task)
        {
            // A null task is silently ignored, with no block started.
            if (task == null)
                return;

            // Passes false for addToLastCommand, so the work is recorded as its own command.
            MelmedexWriteBlockStatic.ExecuteTaskOnMainThread(text, new TaskShim(task), false);
        }

        /// <summary>
        /// Executes the provided <see cref="T:Action"/> without tracking the current selection.
        /// </summary>
        /// <param name="text">The command text.</param>
        /// <param name="task">The <see cref="T:Action"/> that will be executed inside a block.</param>
        public static void ExecuteWithoutTracking(string text, Task task)
        {
            // A null task is ignored.
            if (task == null)
                return;
            MelmedexWriteBlockStatic.ExecuteWithoutTracking(text, new TaskShim(task), false);
        }
    }
}
