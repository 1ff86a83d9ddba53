/*
 * Undo action whose behaviour comes only from its two events: Apply raises ApplyEvent, and
 * GetRedoAction raises GetRedoEvent and returns the NewAction a handler left in the args, or null
 * when no handler sets it.
 */
using System;
using OblaLio.Api.V19.Extensibility;

namespace OblaLio.Api.V19
{
    internal class InternalUndoAction : IUndoAction
    {
        public event EventHandler ApplyEvent;

        public event EventHandler<RedoActionEventArgs> GetRedoEvent;

        public IUndoAction GetRedoAction()
        {
            RedoActionEventArgs args = new RedoActionEventArgs();
            if (GetRedoEvent != null)
                GetRedoEvent(this, args);
            return args.NewAction;
        }

        /// <summary>
        /// Apply the <see cref="InternalUndoAction"/>.
        /// </summary>
        public void Apply()
        {
            if (ApplyEvent != null)
                ApplyEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Notify that the <see cref="InternalUndoAction"/> was initialized.
        /// </summary>
        public void Initialize()
        {
        }
    }
}
