/*
 * Keeps the public handlers attached to each InternalUndoAction's apply and redo events in two
 * lazily created static EventForwarderTable instances, keyed by the unwrapped action. Each
 * forwarder subscribes to the action's own event in AddHandler and relays each raise to the shims
 * through ForwardEvent. The redo forwarder also reads back the InnerUndoAction a handler stored in
 * GetRedoEventArgs.Args.Action and puts its unwrapped form into the internal NewAction. Create and
 * Initialize build a wrapped action and register it with the session.
 */
using System;
using SC = OblaLio.Api.V19;
namespace OblaLio.Api.V19
{
    class UndoActionStatic : RemoteStatic
    {
        public void AddApplying(EventHandlerShim<EventArgs> handler, InnerUndoAction action)
        {
            ExecutingTable.AddShim(SC.InnerUndoAction.Unwrap("action", action), handler);
        }

        public void RemoveApplying(EventHandlerShim<EventArgs> handler, InnerUndoAction action)
        {
            ExecutingTable.RemoveShim(SC.InnerUndoAction.Unwrap("action", action), handler);
        }
        /// <summary>
        /// Static, so one table per event kind is shared by every UndoActionStatic instance.
        /// </summary>
        private static EventForwarderTable<InternalUndoAction, EventHandlerArgs<EventArgs>, ExecutingForwarder> _ExecutingTable;
        private static EventForwarderTable<InternalUndoAction, EventHandlerArgs<EventArgs>, ExecutingForwarder> ExecutingTable
        {
            get
            {
                return _ExecutingTable ?? (_ExecutingTable = new EventForwarderTable<InternalUndoAction, EventHandlerArgs<EventArgs>, ExecutingForwarder>());
            }
        }

        private class ExecutingForwarder : EventForwarder<InternalUndoAction, EventHandlerArgs<EventArgs>>
        {
            protected override void AddHandler()
            {
                Subject.ApplyEvent += HandleEvent;
            }

            protected override void RemoveHandler()
            {
                Subject.ApplyEvent -= HandleEvent;
            }

            private void HandleEvent(object sender, EventArgs args)
            {
                // Forwarded handlers get a null sender and EventArgs.Empty, not the original
                // sender or arguments.
                ForwardEvent(new EventHandlerArgs<EventArgs>(null, EventArgs.Empty));
            }

        }

        public void AddGetRedo(EventHandlerShim<GetRedoEventArgs> handler, SC.InnerUndoAction action)
        {
            GetRedoEventForwarderTable.AddShim(SC.InnerUndoAction.Unwrap("action", action), handler);
        }

        public void RemoveGetRedo(EventHandlerShim<GetRedoEventArgs> handler, SC.InnerUndoAction action)
        {
            GetRedoEventForwarderTable.RemoveShim(SC.InnerUndoAction.Unwrap("action", action), handler);
        }

        private static EventForwarderTable<InternalUndoAction, EventHandlerArgs<GetRedoEventArgs>, GetRedoForwarder> _GetRedoTable;

        private static EventForwarderTable<InternalUndoAction, EventHandlerArgs<GetRedoEventArgs>, GetRedoForwarder> GetRedoEventForwarderTable
        {
            get
            {
                return _GetRedoTable ?? (_GetRedoTable = new EventForwarderTable<InternalUndoAction, EventHandlerArgs<GetRedoEventArgs>, GetRedoForwarder>());
            }
        }

        private class GetRedoForwarder : EventForwarder<InternalUndoAction, EventHandlerArgs<GetRedoEventArgs>>
        {
            protected override void AddHandler()
            {
                Subject.GetRedoEvent += SubjectOnGetRedoEvent;
            }

            private void SubjectOnGetRedoEvent(object sender, RedoActionEventArgs e)
            {
                // A new args object is made for each raise, and its Action starts null. If no
                // handler sets it, Unwrap of null leaves NewAction null, so GetRedoAction returns
                // null.
                GetRedoEventArgs args = new GetRedoEventArgs();
                this.ForwardEvent(new EventHandlerArgs<GetRedoEventArgs>(null, args));
                e.NewAction = SC.InnerUndoAction.Unwrap("action", args.Args.Action);
            }

            protected override void RemoveHandler()
            {
                Subject.GetRedoEvent -= SubjectOnGetRedoEvent;
            }
        }

        public InnerUndoAction Create()
        {
            return SC.InnerUndoAction.Wrap(new InternalUndoAction());
        }

    	public void Initialize(InnerUndoAction action)
    	{
            // Registers with default(UndoActionType), the zero value of that enum.
            OblaLio.UserInterface.Session.Current.AddUndoAction(SC.InnerUndoAction.Unwrap("action", action), default(UndoActionType));
    	}
    }
}
