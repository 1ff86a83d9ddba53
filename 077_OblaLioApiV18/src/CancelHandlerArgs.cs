using System;

namespace OblaLio.Api.V18 {
    /// <summary>
    /// Marked serializable so the sender, data and status can travel together as one package.
    /// </summary>
    [Serializable]
    class CancelHandlerArgs<TEventArgs> : EventHandlerArgs<TEventArgs>
        where TEventArgs : EventArgs {
        public CancelHandlerArgs(object sender, TEventArgs eventArgs, CancelStatus status) : base(sender, eventArgs) {
            Status = status;
        }

        /// <summary>
        /// Set only by the constructor.
        /// </summary>
        public CancelStatus Status {
            get;
            private set;
        }
    }
}
