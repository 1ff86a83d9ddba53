using System;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Provides information for the Application.SessionChanged event: one successful command.
    /// Serializable so the arguments can cross to add-ins in another AppDomain.
    /// </summary>
    [Serializable]
    public class SessionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The name of the change in the history.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Whether the change added an undo step to the history.
        /// </summary>
        public bool UndoStepAdded { get; set; }
    }
}
