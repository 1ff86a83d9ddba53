/*
 * Wraps a standard EventHandler in a HandlerShim so that forwarded event arguments are unpacked
 * and passed straight to it.
 */
using System;

namespace OblaLio.Api.V17
{
    internal class EventHandlerShim<TEventArgs> : HandlerShim<EventHandlerArgs<TEventArgs>>
        where TEventArgs : EventArgs
    {
        public EventHandlerShim(EventHandler<TEventArgs> handler)
            : base(handler)
        {
        }

        private EventHandler<TEventArgs> Handler
        {
            get
            {
                return (EventHandler<TEventArgs>) RawSubject;
            }
        }

        public override void ForwardEvent(EventHandlerArgs<TEventArgs> shimArgs)
        {
            // The call is unconditional, with no cancellation check as in the cancel-aware shim.
            Handler(shimArgs.Sender, shimArgs.EventArgs);
        }
    }
}
