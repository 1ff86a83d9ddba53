using System;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Object the user can use to communicate a cancel request to the API.
    /// </summary>
    public class CancelStatus : MarshalByRefObject
    {
        /// <summary>
        /// Called by the user to cancel the long-operation running.
        /// </summary>
        public void Cancel()
        {
            // Only sets a flag, and it is never cleared; the running operation must poll
            // IsCanceled, and a canceled instance stays canceled.
            IsCanceled = true;
        }

        /// <summary>
        /// Gets if the request has been canceled by the calling code.
        /// </summary>
        public bool IsCanceled { get; private set; }
    }
}
