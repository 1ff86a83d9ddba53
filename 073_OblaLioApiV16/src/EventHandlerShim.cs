using System;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Passes a raised event on to an ordinary EventHandler, unpacking sender and event arguments
    /// from the shim argument object.
    /// </summary>
    internal class EventHandlerShim<TEventArgs> : HandlerShim<EventHandlerArgs<TEventArgs>>
         where TEventArgs : EventArgs
    {
        public EventHandlerShim(EventHandler<TEventArgs> handler)
            : base(handler)
        {
        }
        private EventHandler<TEventArgs> Handler
        {
            // The cast only holds because the constructor accepts nothing but an EventHandler of
            // this event type.
            get { return (EventHandler<TEventArgs>)RawSubject; }
        }
        public override void ForwardEvent(EventHandlerArgs<TEventArgs> shimArgs)
        {
            this.Handler(shimArgs.Sender, shimArgs.EventArgs);
        }
    }

    [Serializable]
    internal class CancelHandlerArgs<TEventArgs> : EventHandlerArgs<TEventArgs>
        where TEventArgs : EventArgs
    {
        public CancelHandlerArgs(object sender, TEventArgs eventArgs, CancelStatus status)
            : base(sender, eventArgs)
        {
            Status = status;
        }

        public CancelStatus Status { get; private set; }
    }

    internal class CancelHandlerShim<TEventArgs> : HandlerShim<CancelHandlerArgs<TEventArgs>>
       where TEventArgs : EventArgs
    {
        public CancelHandlerShim(CancelHandler<TEventArgs> handler)
            : base(handler)
        {
        }
        private CancelHandler<TEventArgs> Handler
        {
            get { return (CancelHandler<TEventArgs>)RawSubject; }
        }
        public override void ForwardEvent(CancelHandlerArgs<TEventArgs> shimArgs)
        {
            // The same status object is passed on, so a handler that cancels it is seen by every
            // later shim.
            var status = shimArgs.Status;
            // A handler is skipped once an earlier handler has cancelled, so later handlers never
            // see an event that is already cancelled.
            if (!status.IsCanceled)
            {
                this.Handler(shimArgs.Sender, shimArgs.EventArgs, status);
            }
        }
    }
}
