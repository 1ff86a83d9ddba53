/*
 * Brackets a prepare phase for label trackers: the constructor calls OnPrepareStart on each
 * tracker, and Dispose later calls OnPrepareEnd on each, so wrapping the prepare work in a using
 * block pairs them.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
    public class OnPrepareWrapper : IDisposable
    {
        private readonly ICollection<IReusableLabelTracker> trackers;

        public OnPrepareWrapper(ICollection<IReusableLabelTracker> trackers)
        {
            this.trackers = trackers;
            // A null collection is accepted; construction and disposal then do nothing.
            if (trackers != null)
            {
                foreach (var tracker in trackers)
                {
                    tracker.OnPrepareStart();
                }
            }
        }

        public void Dispose()
        {
            if (trackers != null)
            {
                foreach (var tracker in trackers)
                {
                    tracker.OnPrepareEnd();
                }
            }
        }
    }
}
