using System;
using OblaLio.SessionCore;
using OblaLio.UserInterface;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Provides information for the <see cref="Session.Rolled"/> event.
    /// </summary>
    [Serializable]
    public class SessionRolledEventArgs : EventArgs
    {
        /// <summary>
        /// Indicates whether the rolled event is because of a committed change or a temporary change.
        /// </summary>
        public RollEventType EventType { get; private set; }

        /// <summary>
        /// Indicates whether the undo/rolledback is intentionally from the user or a consequence of some other operation.
        /// </summary>
        public RollDirection Direction { get; private set; }

        /// <summary>
        /// The arguments of the session rolled event.
        /// </summary>
        public SessionRolledEventArgs(RollEventType eventType, RollDirection direction)
        {
            // Both values are set only here; the private setters keep the event args fixed after
            // construction.
            EventType = eventType;
            Direction = direction;
        }
    }
}
