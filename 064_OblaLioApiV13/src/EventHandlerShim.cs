using System;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Handlers are wrapped in a shim so that a remote domain can call back through a proxy to the
    /// real delegate.
    /// </summary>
    abstract class HandlerShim<TShimArgs> : Base, IEquatable<HandlerShim<TShimArgs>>
    {
        protected HandlerShim(object subject) : base(subject)
        {
        }

        /// <summary>
        /// Returning null gives the remoted shim an unlimited lease. Without it the shim would be
        /// collected once its lease ran out, and later events would fail to reach the handler.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null; // keep this single-handler active until explicitly unregistered
        }

        public abstract void ForwardEvent(TShimArgs shimArgs);

        /// <summary>
        /// Equality is decided by the Base operator on the wrapped subject, not by the shim's
        /// reference, so two shims over the same handler can be matched when unregistering.
        /// </summary>
        public bool Equals(HandlerShim<TShimArgs> other)
        {
            return (Base)this == (Base)other;
        }
    }

    // EventHandlerArgs<TEventArgs>

    [Serializable]
    class EventHandlerArgs<TEventArgs> where TEventArgs : EventArgs
    {
        public EventHandlerArgs(object sender, TEventArgs eventArgs)
        {
            Sender = sender;
            EventArgs = eventArgs;
        }

        public object Sender { get; private set; }
        public TEventArgs EventArgs { get; private set; }
    }

    class EventHandlerShim<TEventArgs> : HandlerShim<EventHandlerArgs<TEventArgs>> where TEventArgs : EventArgs
    {
        public EventHandlerShim(EventHandler<TEventArgs> handler) : base(handler)
        {
        }

        EventHandler<TEventArgs> Handler
        {
            get { return (EventHandler<TEventArgs>)RawSubject; }
        }

        public override void ForwardEvent(EventHandlerArgs<TEventArgs> shimArgs)
        {
            Handler(shimArgs.Sender, shimArgs.EventArgs);
        }
    }

    // CancelHandlerArgs<TEventArgs>

    [Serializable]
    class CancelHandlerArgs<TEventArgs> : EventHandlerArgs<TEventArgs> where TEventArgs : EventArgs
    {
        public CancelHandlerArgs(object sender, TEventArgs eventArgs, CancelStatus status) : base(sender, eventArgs)
        {
            Status = status;
        }

        public CancelStatus Status { get; private set; }
    }

    class CancelHandlerShim<TEventArgs> : HandlerShim<CancelHandlerArgs<TEventArgs>> where TEventArgs : EventArgs
    {
        public CancelHandlerShim(CancelHandler<TEventArgs> handler) : base(handler)
        {
        }

        CancelHandler<TEventArgs> Handler
        {
            get { return (CancelHandler<TEventArgs>)RawSubject; }
        }

        /// <summary>
        /// The status is read before the call so a handler that runs after cancellation is skipped.
        /// Once one handler cancels, every shim forwarded the same status does nothing.
        /// </summary>
        public override void ForwardEvent(CancelHandlerArgs<TEventArgs> shimArgs)
        {
            CancelStatus status = shimArgs.Status;
            if (!status.IsCanceled)
                Handler(shimArgs.Sender, shimArgs.EventArgs, status);
        }
    }
}
