using System;

namespace OblaLio.SessionCore
{
    /// <summary>
    /// Event args for "Updated" event.
    /// </summary>
    public class UpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Tells handlers whether the update came from doing, undoing or redoing a command.
        /// </summary>
        private readonly UpdatedOriginator originator;

        /// <summary>
        /// Constructs a new instance of UpdatedEventArgs.
        /// </summary>
        /// <param name="originator">Command originator.</param>
        public UpdatedEventArgs(UpdatedOriginator originator)
        {
            this.originator = originator;
        }

        /// <summary>
        /// Gets the command originator.
        /// </summary>
        public UpdatedOriginator Originator
        {
            get { return this.originator; }
        }
    }
}
