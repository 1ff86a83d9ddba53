using System;

namespace OblaLio.SessionCore
{
    /// <summary>
    /// Event args for "InnerCommandCompleted" event.
    /// </summary>
    public class CommandCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructs a new instance of CommandCompletedEventArgs.
        /// </summary>
        /// <param name="completedCommand">Command that has completed.</param>
        public CommandCompletedEventArgs(Commands.ICommand completedCommand)
        {
            // Set once; the completed command cannot be swapped by a handler.
            this.CompletedCommand = completedCommand;
        }

        /// <summary>
        /// Command that has completed.
        /// </summary>
        public Commands.ICommand CompletedCommand { get; }
    }
}
