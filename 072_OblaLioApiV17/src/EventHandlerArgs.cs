using System;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// The sender and data of an event, carried together to a handler shim.
    /// </summary>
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
}
