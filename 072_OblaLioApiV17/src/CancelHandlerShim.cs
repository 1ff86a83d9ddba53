/*
 * Wraps a cancel-aware handler so that events reach it along with a shared CancelStatus. The shim
 * stores the delegate through its HandlerShim base and checks the status on each forwarded event
 * before calling it.
 */
using System;

namespace OblaLio.Api.V17
{
    [Serializable]
    internal class CancelHandlerArgs<TEventArgs> : EventHandlerArgs<TEventArgs>
        where TEventArgs : EventArgs
    {
        public CancelHandlerArgs(object sender, TEventArgs eventArgs, CancelStatus status) : base(sender, eventArgs)
        {
            Status = status;
        }

        public CancelStatus Status
        {
            get;
            private set;
        }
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
            get
            {
                // The base class keeps the delegate untyped, so the cast back to the constructor's
                // handler type is needed before it can be invoked.
                return (CancelHandler<TEventArgs>) RawSubject;
            }
        }

        public override void ForwardEvent(CancelHandlerArgs<TEventArgs> shimArgs)
        {
            CancelStatus status = shimArgs.Status;
            // A status that is already canceled suppresses the call entirely. Otherwise the
            // handler receives the same status object that was just checked.
            if (!status.IsCanceled)
            {
                Handler(shimArgs.Sender, shimArgs.EventArgs, status);
            }
        }
    }
}
