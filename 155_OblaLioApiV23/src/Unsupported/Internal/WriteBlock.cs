namespace OblaLio.Api.V23.Unsupported.Internal
{
    /// <summary>
    /// Runs a task in a write block that does not track the current selection (as V19's); the
    /// Melmedex connector opens its documents through it.
    /// </summary>
    public class WriteBlock
    {
        private static MelmedexWriteBlockStatic MelmedexWriteBlockStatic
        {
            get { return Unsupported.Internal.MelmedexWriteBlockStatic.Instance; }
        }

        /// <summary>
        /// Executes the provided task without tracking the current selection.
        /// </summary>
        /// <param name="text">The command text.</param>
        /// <param name="task">The task that will be executed inside a block.</param>
        public static void ExecuteWithoutTracking(string text, Task task)
        {
            // A null task is ignored.
            if (task == null)
                return;
            MelmedexWriteBlockStatic.ExecuteWithoutTracking(text, new TaskShim(task), false);
        }
    }
}
