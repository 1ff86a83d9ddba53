namespace OblaLio.Api.V19
{
    /// This is a required class for static initialization of a remote interface
    internal class ProgressTrackerStatic : RemoteStatic
    {
        private static ProgressTrackerStatic instance;
        /// <summary>
        /// Created on first use; the lazy initialisation has no lock.
        /// </summary>
        public static ProgressTrackerStatic Instance => instance ?? (instance = SingleCall.Create<ProgressTrackerStatic>());

        public ProgressTracker Create(int stepCount, int delay, int numParallelTasks)
        {
            // stepCount must be positive; delay and numParallelTasks pass through unchecked.
            Argument.ValueIsPositive("stepCount", stepCount);
            return new ProgressTracker(stepCount, delay, numParallelTasks);
        }
    }
}
