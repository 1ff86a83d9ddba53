using System;

namespace OblaLio.Api.V18 {
    class CancelHandlerShim<TEventArgs> : HandlerShim<CancelHandlerArgs<TEventArgs>>
        where TEventArgs : EventArgs {
        public CancelHandlerShim(CancelHandler<TEventArgs> handler) : base(handler) { }

        private new CancelHandler<TEventArgs> Handler {
            get { return (CancelHandler<TEventArgs>)base.RawSubject; }
        }

        public override void ForwardEvent(CancelHandlerArgs<TEventArgs> shimArgs) {
            CancelStatus status = shimArgs.Status;
            // A subscriber never runs once an earlier one has cancelled the event.
            if (!status.IsCanceled) {
                // The same status object is passed on, so the subscriber can cancel it for later
                // ones.
                Handler(shimArgs.Sender, shimArgs.EventArgs, status);
            }
        }
    }
}
