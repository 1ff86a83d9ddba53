using System;

namespace OblaLio.Api.V18
{
    /// <summary>
    /// Data of the application's SessionChanged event (as V19's, with the member the V18 add-ins
    /// read).
    /// </summary>
    [Serializable]
    public class SessionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Whether the change added an undo step.
        /// </summary>
        public bool UndoStepAdded { get; set; }
    }
}
