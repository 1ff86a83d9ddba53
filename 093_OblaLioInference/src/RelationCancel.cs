/*
 * Offers three ways to ask whether a relation search was aborted. Two of them forward to a
 * caller-supplied delegate on every query, and the third keeps a manual-reset stop event and
 * reports whether it is signaled.
 */
namespace OblaLio.Inference
{
    using System.Threading;
    using System;

    public class RelationCancelEvents
    {
        private readonly Func<bool> _isAborted;

        public RelationCancelEvents(Func<bool> isAborted)
        {
            // The delegate is invoked on every IsAborted call and is not cached, so a null
            // delegate fails only when it is first queried.
            _isAborted = isAborted;
        }
        public bool IsAborted()
        {
            return _isAborted();
        }
    }

    public class TempRelationSync : IRelationSyncEvents
    {
        private readonly Func<bool> _isAborted;

        public TempRelationSync(Func<bool> isAborted)
        {
            _isAborted = isAborted;
        }

        public bool IsAborted
        {
            get { return _isAborted(); }
        }
    }

    public class RelationSyncEvents : IRelationSyncEvents
    {
        private readonly EventWaitHandle stopEvent;

        public RelationSyncEvents()
        {
            this.stopEvent = new ManualResetEvent(false);
        }

        public EventWaitHandle StopEvent
        {
            get { return this.stopEvent; }
        }

        public bool IsAborted
        {
            // A zero timeout polls without blocking, and because the event is manual-reset, the
            // result stays true until StopEvent is reset.
            get { return this.StopEvent.WaitOne(0, false); }
        }
    }
}
