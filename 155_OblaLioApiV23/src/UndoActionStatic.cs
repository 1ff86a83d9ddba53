/*
 * Holds the shared event plumbing for undo actions in two lazily created static tables, one for
 * applying handlers and one for redo handlers, each keyed by the internal action. Adding a shim
 * registers it in the table for that action. The forwarder classes subscribe to the internal
 * action's events and pass each occurrence on through ForwardEvent. Create and Initialize build a
 * new internal action with its wrapper and add that action to the current session's undo list.
 */
using System;



namespace OblaLio.Api.V23
{
    internal class UndoActionStatic : RemoteStatic
    {
        /// <summary>
        /// Static, so every UndoActionStatic instance reads the same registrations.
        /// </summary>
        private static EventForwarderTable<InternalUndoAction, EventHandlerArgs<EventArgs>, ExecutingForwarder> _executingTable;
        private static EventForwarderTable<InternalUndoAction, EventHandlerArgs<GetRedoEventArgs>, GetRedoForwarder> _GetRedoTable;

        #region general,GENERAL_OPT
        /// <exclude/>
        public void AddApplying(EventHandlerShim<EventArgs> handler, InnerUndoAction action)
        {
            // The wrapper is unwrapped so the table is keyed by the internal action, which is the
            // object raising the events.
            ExecutingTable.AddShim(InnerUndoAction.Unwrap("action", action), handler);
        }
        /// <exclude/>
        public void RemoveApplying(EventHandlerShim<EventArgs> handler, InnerUndoAction action)
        {
            ExecutingTable.RemoveShim(InnerUndoAction.Unwrap("action", action), handler);
        }
        /// <exclude/>
        private static EventForwarderTable<InternalUndoAction, EventHandlerArgs<EventArgs>, ExecutingForwarder> ExecutingTable
        {
            get
            {
                return _executingTable ?? (_executingTable = new EventForwarderTable<InternalUndoAction, EventHandlerArgs<EventArgs>, ExecutingForwarder>());
            }
        }
        /// <exclude/>
        public void AddGetRedo(EventHandlerShim<GetRedoEventArgs> handler, InnerUndoAction action)
        {
            GetRedoEventForwarderTable.AddShim(InnerUndoAction.Unwrap("action", action), handler);
        }
        /// <exclude/>
        public void RemoveGetRedo(EventHandlerShim<GetRedoEventArgs> handler, InnerUndoAction action)
        {
            GetRedoEventForwarderTable.RemoveShim(InnerUndoAction.Unwrap("action", action), handler);
        }
        /// <exclude/>
        private static EventForwarderTable<InternalUndoAction, EventHandlerArgs<GetRedoEventArgs>, GetRedoForwarder> GetRedoEventForwarderTable
        {
            get
            {
                return _GetRedoTable ?? (_GetRedoTable = new EventForwarderTable<InternalUndoAction, EventHandlerArgs<GetRedoEventArgs>, GetRedoForwarder>());
            }
        }
        #endregion


        #region general,IPL_DECLARATIONS
        /// <exclude/>
        public InnerUndoAction Create()
        {
            return InnerUndoAction.Wrap(new InternalUndoAction());
        }
        /// <exclude/>
        public void Initialize(InnerUndoAction action)
        {
            // The internal action, not the wrapper, is what gets added to the session.
            OblaLio.UserInterface.Session.Current.AddUndoAction(InnerUndoAction.Unwrap("action", action), 0);
        }
        #endregion

        /// <exclude/>
        private class ExecutingForwarder : EventForwarder<InternalUndoAction, EventHandlerArgs<EventArgs>>
        {
            protected override void AddHandler()
            {
                // Subscribes to the subject's ApplyEvent; RemoveHandler detaches the same method,
                // so the two must stay matched.
                Subject.ApplyEvent += HandleEvent;
            }

            protected override void RemoveHandler()
            {
                Subject.ApplyEvent -= HandleEvent;
            }

            private void HandleEvent(object sender, EventArgs args)
            {
                // The incoming EventArgs is dropped; forwarded handlers receive EventArgs.Empty.
                ForwardEvent(new EventHandlerArgs<EventArgs>(0, EventArgs.Empty));
            }
        }

        /// <exclude/>
        private class GetRedoForwarder : EventForwarder<InternalUndoAction, EventHandlerArgs<GetRedoEventArgs>>
        {
            protected override void AddHandler()
            {
                Subject.GetRedoEvent += SubjectOnGetRedoEvent;
            }

            private void SubjectOnGetRedoEvent(object sender, RedoActionEventArgs e)
            {
                // A fresh GetRedoEventArgs is forwarded, and after the handlers run, the action
                // one of them placed in Args.Action is unwrapped into NewAction; if none set it,
                // Unwrap yields null and so does GetRedoAction.
                var eventArgs = new GetRedoEventArgs();
                ForwardEvent(new EventHandlerArgs<GetRedoEventArgs>(0, eventArgs));
                e.NewAction = InnerUndoAction.Unwrap("action", eventArgs.Args.Action);
            }

            protected override void RemoveHandler()
            {
                Subject.GetRedoEvent -= SubjectOnGetRedoEvent;
            }
        }
    }
}
