using System;
using System.Diagnostics;
using System.Threading;

namespace OblaLio {
    /// <summary>
    /// Keeps the application alive during long work on the main thread: a ping lets the message
    /// loop run (paint, input, work invoked from background threads), at most once per interval,
    /// and advances the progress of the tracked load by a step.
    /// While the messages run, InPingOrAcquiringLock is true, so handlers can tell that the
    /// world may be in the middle of a change and put their work off.
    /// </summary>
    public static class Pinger {
        private const long PingIntervalMilliseconds = 100;

        private static readonly Stopwatch sinceLastPing = Stopwatch.StartNew();
        private static int pingDepth;
        private static int disabledDepth;
        private static bool tracking;
        private static double progress;

        /// <summary>
        /// The share of the progress that the next step of the tracked work stands for; Ping(true)
        /// advances by it.
        /// </summary>
        public static double NextStep { get; set; }

        /// <summary>
        /// The object (the path of the file being loaded) whose work the tracker follows.
        /// </summary>
        public static object TrackedObject { get; set; }

        /// <summary>
        /// The text the tracker shows for the tracked work.
        /// </summary>
        public static string TrackerText { get; set; }

        /// <summary>
        /// True while a ping runs the message loop.
        /// </summary>
        public static bool InPingOrAcquiringLock {
            get { return Volatile.Read(ref pingDepth) > 0; }
        }

        /// <summary>
        /// Starts following the tracked work: the progress starts again from zero.
        /// </summary>
        /// <summary>
        /// Switches pinging off until as many <see cref="Enable"/> calls as these have come (DisablePinger).
        /// </summary>
        internal static void Disable() {
            Interlocked.Increment(ref disabledDepth);
        }

        internal static void Enable() {
            Interlocked.Decrement(ref disabledDepth);
        }

        public static void StartTracker() {
            progress = 0d;
            tracking = true;
        }

        public static void StopTracker() {
            tracking = false;
            TrackedObject = null;
            TrackerText = null;
        }

        public static void Ping() {
            Ping(false, 0d);
        }

        public static void Ping(bool advance) {
            Ping(advance, NextStep);
        }

        public static void Ping(bool advance, double step) {
            if (advance && tracking)
                progress += step;

            // Only the thread that runs the message loop pumps it, never from inside a ping.
            if (!System.Windows.Forms.Application.MessageLoop || pingDepth > 0 || disabledDepth > 0)
                return;
            lock (sinceLastPing) {
                if (sinceLastPing.ElapsedMilliseconds < PingIntervalMilliseconds)
                    return;
                sinceLastPing.Restart();
            }

            Interlocked.Increment(ref pingDepth);
            try {
                System.Windows.Forms.Application.DoEvents();
            }
            finally {
                Interlocked.Decrement(ref pingDepth);
            }
        }
    }
}
