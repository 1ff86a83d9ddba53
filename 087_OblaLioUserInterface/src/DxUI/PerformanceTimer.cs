using System.Diagnostics;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The high-resolution timer the dialogs, the journal runner and the UI reports read, in
    /// seconds: the absolute time of the performance counter, the time since the timer started,
    /// and the time elapsed since the last GetElapsedTime call.
    /// </summary>
    public static class PerformanceTimer
    {
        private static readonly long startTimestamp = Stopwatch.GetTimestamp();
        private static long lastElapsedTimestamp = startTimestamp;

        /// <summary>
        /// Seconds on the performance counter; only differences between two readings mean anything.
        /// </summary>
        public static double GetAbsoluteTime()
        {
            return ToSeconds(Stopwatch.GetTimestamp());
        }

        /// <summary>
        /// Seconds since the timer started.
        /// </summary>
        public static double GetTime()
        {
            return ToSeconds(Stopwatch.GetTimestamp() - startTimestamp);
        }

        /// <summary>
        /// Seconds since the last call (since the timer started, on the first call).
        /// </summary>
        public static double GetElapsedTime()
        {
            long now = Stopwatch.GetTimestamp();
            long last = System.Threading.Interlocked.Exchange(ref lastElapsedTimestamp, now);
            return ToSeconds(now - last);
        }

        private static double ToSeconds(long ticks)
        {
            return (double)ticks / Stopwatch.Frequency;
        }
    }
}
