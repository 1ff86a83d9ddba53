using System;

namespace OblaLio.SessionCore
{
    /// <summary>
    /// Event args for "BeforeExecuteCommand" event.
    /// </summary>
    public class BeforeExecuteEventArgs : EventArgs
    {
        /// <summary>
        /// Constructs a new instance of BeforeExecuteEventArgs.
        /// </summary>
        public BeforeExecuteEventArgs(Commands.ICommand command)
        {
            // Handlers set Cancel to true to stop the command; it starts false so that no handler
            // means execution proceeds.
            this.Cancel = false;
            this.Command = command;
        }

        /// <summary>
        /// Gets or sets whether the event should be cancelled.
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// PlayCommand that is currently being executed.
        /// </summary>
        public Commands.ICommand Command { get; }
    }
}
