using OblaLio;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Holds a ProgressTrackerTask together with step and count data.
    /// </summary>
    public class ProgressTrackerTaskProxy
    {
        /// <summary>
        /// Step and Count are public, unchecked fields; only Total is fixed at construction.
        /// </summary>
        public ProgressTrackerTask ProgressTracker;
        public int Step;
        public int Count;

        public readonly int Total;

        /// <summary>
        /// Proxy object for ProgressTrackerTask.
        /// </summary>
        private ProgressTrackerTaskProxy(ProgressTrackerTask tracker, int count)
        {
            ProgressTracker = tracker;
            Total = count;
        }

        /// <summary>
        /// Tries to create a special object for stats.
        /// </summary>
        /// <param name="tracker">Tracker to use.</param>
        /// <param name="count">Total count; must be positive.</param>
        /// <param name="proxy">Created <see cref="ProgressTrackerTaskProxy"/>.</param>
        /// <returns>True when successful, false otherwise.</returns>
        public static bool TryCreate(ProgressTrackerTask tracker, int count, out ProgressTrackerTaskProxy proxy)
        {
            // A null tracker or a count of zero or less yields no proxy, so Total is always
            // positive on any proxy that exists.
            if(tracker != null && count > 0)
            {
                proxy = new ProgressTrackerTaskProxy(tracker, count);
                return true;
            }

            proxy = null;
            return false;
        }
    }
}
