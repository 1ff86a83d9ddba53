/*
 * Event data for an undo or redo roll: whether it is temporary mid-command or committed, and its
 * direction, both fixed at construction.
 */
using System;

namespace OblaLio.UserInterface
{
    public class SessionRolledEventArgs : EventArgs
    {
        public RollEventType EventType { get; private set; }
        public RollDirection Direction { get; private set; }

        public SessionRolledEventArgs(RollEventType eventType, RollDirection direction)
        {
            this.EventType = eventType;
            this.Direction = direction;
        }
    }
}
