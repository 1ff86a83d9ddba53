using System;

namespace OblaLio
{
    /// <summary>
    /// The arguments of an idle the program raises itself (Application.RaiseIdle), so that what updates on idle
    /// (command states, the graphics) is brought up to date at once rather than when the message loop is next idle.
    /// </summary>
    public class ForcedIdleEventArgs : EventArgs
    {
        /// <summary>
        /// The one instance the program raises idle with.
        /// </summary>
        public static new readonly ForcedIdleEventArgs Empty = new ForcedIdleEventArgs();
    }
}
