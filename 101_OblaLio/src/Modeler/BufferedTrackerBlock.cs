/*
 * Wraps a non-null tracker in a BufferedTracker that the base block starts and stops; Commit
 * flushes it, so nothing is flushed unless Commit is called before disposal.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Modeler
{
    public class BufferedTrackerBlock : TrackerBlock<BufferedTracker>
    {
        /// <summary>
        /// A null tracker gives a block whose Tracker is null, and Commit then does nothing.
        /// </summary>
        public BufferedTrackerBlock(ITracker tracker)
            : base(tracker != null ? new BufferedTracker(tracker) : null)
        {
        }

        public BufferedTrackerBlock(ITracker tracker, IList<TrackerEvent> preEvents)
            : base(tracker != null ? new BufferedTracker(tracker, preEvents) : null)
        {
        }

        public void Commit()
        {
            if (Tracker != null)
            {
                Tracker.Flush();
            }
        }
    }
}
