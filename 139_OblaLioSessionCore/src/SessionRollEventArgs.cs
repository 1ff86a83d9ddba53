using System;

namespace OblaLio.SessionCore
{
    /// <summary>
    /// Specifies what event, temporary roll or commit, is occurring.
    /// </summary>
    public enum RollEventType
    {
        /// <summary>
        /// TemporaryRoll event.
        /// </summary>
        Temporary,

        /// <summary>
        /// CommitRoll event.
        /// </summary>
        Commit,

        /// <summary>
        /// API V19's spelling of the commit roll.
        /// </summary>
        Committed = Commit,

        /// <summary>
        /// The results module's spelling of the (temporary) roll, as undo or redo moves through the steps.
        /// </summary>
        Roll = Temporary,

        /// <summary>
        /// The transform tool's spelling of the commit roll (API V19: the rolled-back command cannot be redone).
        /// </summary>
        RolledBack = Commit
    }

    /// <summary>
    /// Specifies the direction, undo or redo, where the SessionRollEvent is occurring.
    /// </summary>
    public enum RollDirection
    {
        /// <summary>
        /// Undo direction.
        /// </summary>
        Undo,

        /// <summary>
        /// Redo direction.
        /// </summary>
        Redo,

        /// <summary>
        /// Roll direction indeterminate. Happens if the roll is not traceable to an undo or redo command.
        /// </summary>
        Indeterminate,

        /// <summary>
        /// API V19's spellings: backward is undo, forward redo, none the indeterminate roll.
        /// </summary>
        Backward = Undo,
        Forward = Redo,
        None = Indeterminate
    }

    /// <summary>
    /// Raised around rolls; Direction is Indeterminate when the roll cannot be traced to an undo or
    /// redo.
    /// </summary>
    public class SessionRollEventArgs : EventArgs
    {
        public SessionRollEventArgs(RollEventType eventType, RollDirection direction)
        {
            this.EventType = eventType;
            this.Direction = direction;
        }
        /// <summary>
        /// Both values are fixed at construction.
        /// </summary>
        public RollEventType EventType { get;  private set; }
        public RollDirection Direction { get; private set; }
    }
}
