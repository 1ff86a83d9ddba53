using System;

namespace OblaLio.Api.V18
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
        /// Returning null gives the remoted shim an unlimited lease, so later events still reach
        /// the handler.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null; // keep this single-handler active until explicitly unregistered
        }

        public abstract void ForwardEvent(TShimArgs shimArgs);

        /// <summary>
        /// Equality is decided by the Base operator on the wrapped subject, so two shims over the
        /// same handler can be matched when unregistering.
        /// </summary>
        public bool Equals(HandlerShim<TShimArgs> other)
        {
            return (Base)this == (Base)other;
        }
    }
}
