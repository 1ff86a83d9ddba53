/*
 * Ties a tracker to a disposable scope: the constructor starts a non-null tracker on the default
 * modeler, disposal stops it, and Cancel forwards to it. With a null tracker every call does
 * nothing.
 */
using System;

namespace OblaLio.Modeler
{
    public class TrackerBlock<TTracker> : Disposable where TTracker : class, ITracker
    {
        private readonly TTracker tracker;
        private bool exceptionInConstruction;

        public TrackerBlock(TTracker tracker)
        {
            this.tracker = tracker;
            if (tracker != null)
            {
                // If Start throws, the constructor rethrows, so no block exists and Stop is never
                // called.
                try
                {
                    tracker.Start(DefaultModeler.Modeler);
                }
                catch (Exception e)
                {
                    exceptionInConstruction = true;
                    throw e;
                }
            }
        }

        /// <summary>
        /// Stop runs only on explicit disposal, and base disposal still runs if Stop throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (tracker != null)
                    {
                        tracker.Stop(DefaultModeler.Modeler);
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        public TTracker Tracker => tracker;

        public void Cancel()
        {
            if (tracker != null)
            {
                tracker.Cancel();
            }
        }
    }
}
