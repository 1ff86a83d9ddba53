/*
 * Tracks a millisecond budget from construction or the last Reset, with -1 meaning no limit.
 */
using System;

namespace ZaltaVex.Licensing.v4
{
    /// <summary>
    /// Simple timeout wrapper around DateTime.Now.
    /// </summary>
    internal sealed partial class TimeoutWrapper
    {
        private DateTime _started;
        private int _timeout;
        private bool _debug;

        public TimeoutWrapper(int timeout)
            : this(timeout, false)
        { }
        /// <summary>
        /// The TimeSpan is cut to whole milliseconds.
        /// </summary>
        public TimeoutWrapper(TimeSpan timeout)
            : this((int)timeout.TotalMilliseconds, false)
        { }
        public TimeoutWrapper(int timeout, bool debug)
        {
            _timeout = timeout;
            _debug = debug;
            Reset();
        }
        /// <summary>
        /// A -1 timeout never expires.
        /// </summary>
        public bool Expired { get { return (_timeout != -1 && RemainingTime == 0); } }
        public int RemainingTime
        {
            get
            {
                if (_timeout == -1)
                    return -1;
                DateTime now = DateTime.Now;
                TimeSpan ticks = now - _started;
                // For a 5000 ms timeout with 1200 ms gone, this gives 3800; after the budget is
                // used up the value is clamped to 0.
                int elapsed = _timeout - (int)ticks.TotalMilliseconds;

                if (elapsed < 0) return 0;
                return elapsed;
            }
        }

        public TimeSpan RemainingTimeSpan
        {
            // With no limit, this is a -1 ms span.
            get { return TimeSpan.FromMilliseconds((double)this.RemainingTime); }
        }

        public void Reset()
        {
            _started = System.DateTime.Now;
        }
    }
}
