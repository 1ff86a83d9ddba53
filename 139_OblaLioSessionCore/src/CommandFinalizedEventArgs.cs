using System;
using OblaLio.Commands;

namespace OblaLio.SessionCore
{
    /// <summary>
    /// Event args for a command finalized.
    /// </summary>
    public class CommandFinalizedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructs a new instance of CommandFinalizedEventArgs.
        /// </summary>
        /// <param name="command">Command.</param>
        /// <param name="undoStepAdded">Undo step added.</param>
        public CommandFinalizedEventArgs(ICommand command, bool undoStepAdded)
        {
            // Both values are fixed at construction; handlers only read them.
            this.Command = command;
            // False means finalizing this command left the undo history without a new step.
            this.UndoStepAdded = undoStepAdded;
        }

        /// <summary>
        /// Command that is being finalized.
        /// </summary>
        public ICommand Command { get; private set; }

        /// <summary>
        /// Gets whether an undo step was added.
        /// </summary>
        public bool UndoStepAdded { get; private set; }
    }
}
