using System;
using System.Linq;

namespace OblaLio.SessionCore
{
    /// <summary>
    /// Event arg for "CommandApplyNominalBodyTracking", "NominalBodyTrackingUpdated"
    /// </summary>
    public class NominalBodyTrackingEventArgs : EventArgs
    {
        /// <summary>
        /// NominalBodyTrackingEventArgs
        /// </summary>
        /// <param name="nominalBodyTracker">Body tracker</param>
        public NominalBodyTrackingEventArgs(INominalBodyTracker nominalBodyTracker)
        {
            // The tracker is stored as given, so handlers of both tracking events see the same
            // instance the sender holds.
            this.NominalBodyTracker = nominalBodyTracker;
        }
        /// <summary>
        /// Contains information from the body tracking.
        /// </summary>
        public INominalBodyTracker NominalBodyTracker { get; private set; }
    }
}
