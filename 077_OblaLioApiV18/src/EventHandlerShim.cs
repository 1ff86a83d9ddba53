using System;

namespace OblaLio.Api.V18 {
    class EventHandlerShim<TEventArgs> : HandlerShim<EventHandlerArgs<TEventArgs>>
        where TEventArgs : EventArgs {
        public EventHandlerShim(EventHandler<TEventArgs> handler) : base(handler) { }

        /// <summary>
        /// Hides the base Handler and casts the stored subject back to the delegate type passed to
        /// the constructor.
        /// </summary>
        private new EventHandler<TEventArgs> Handler {
            get { return (EventHandler<TEventArgs>)base.RawSubject; }
        }

        /// <summary>
        /// Passes sender and data on unchanged to the subscriber.
        /// </summary>
        public override void ForwardEvent(EventHandlerArgs<TEventArgs> shimArgs) {
            Handler(shimArgs.Sender, shimArgs.EventArgs);
        }
    }
}
