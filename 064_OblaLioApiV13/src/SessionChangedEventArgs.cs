using System;
namespace OblaLio.Api.V13
{
    /// <summary>
    /// Provides information for the <see cref="Session.Changed"/> event.
    /// </summary>
    [Serializable]
    public class SessionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The name of the change in the history.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Whether the change adds or edits something in the undo step history.
        /// </summary>
        public bool UndoStepAdded { get; set; }
    }
}
