/*
 * Brackets an apply phase for label trackers: construction calls OnApplyStart on each tracker, and
 * Dispose calls OnApplyEnd on each, so a using block around the apply work pairs the calls.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
    public class OnApplyWrapper : IDisposable
    {
        private readonly ICollection<IReusableLabelTracker> trackers;

        public OnApplyWrapper(ICollection<IReusableLabelTracker> trackers)
        {
            this.trackers = trackers;
            if (trackers != null)
            {
                foreach (var tracker in trackers)
                {
                    tracker.OnApplyStart();
                }
            }
        }

        public void Dispose()
        {
            if (trackers != null)
            {
                // Iterates the stored collection again, so trackers added or removed after
                // construction change which ones get OnApplyEnd; each Dispose call repeats it.
                foreach (var tracker in trackers)
                {
                    tracker.OnApplyEnd();
                }
            }
        }
    }
}
