/*
 * Satisfies IUndoAction by raising events: Apply raises ApplyEvent, and GetRedoAction asks
 * GetRedoEvent subscribers for a redo action.
 */
using System;


namespace OblaLio.Api.V23
{
    internal class InternalUndoAction : IUndoAction
    {
        // required by IUndoAction interface

        public IUndoAction GetRedoAction()
        {
            var eventArgs = new RedoActionEventArgs();
            GetRedoEvent?.Invoke(this, eventArgs);
            // Returns null when nobody subscribes or no handler sets NewAction.
            return eventArgs.NewAction;
        }

        // required by IUndoAction interface
        public void Apply()
        {
            ApplyEvent?.Invoke(this, EventArgs.Empty);
        }
        
        // required by IUndoAction interface
        public void Initialize()
        {
        }

        #region objects 

        public event EventHandler ApplyEvent;

        public event EventHandler<RedoActionEventArgs> GetRedoEvent;

        #endregion
    }

    internal class RedoActionEventArgs
    {
        public InternalUndoAction NewAction { get; set; }
    }
}
