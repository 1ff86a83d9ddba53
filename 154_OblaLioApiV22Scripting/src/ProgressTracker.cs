using System;

namespace OblaLio.Api.V22
{
    /// <summary>
    /// A tracker for the step progress of a job, as V19's: every tracker drives the program's one
    /// progress tracker; only one can be active at a time.
    /// </summary>
    public class ProgressTracker : IDisposable
    {
        private static OblaLio.ProgressTracker Tracker
        {
            get => OblaLio.ProgressTracker.Instance;
        }

        private string message = string.Empty;

        /// <summary>
        /// The delay arrives in milliseconds and the host takes seconds, so 500 becomes 0.5.
        /// </summary>
        private ProgressTracker(int stepCount, int delay)
        {
            Tracker.Start(null, stepCount, delay / 1000.0, ProgressPopupOptions.NoPopup, 0);
        }

        /// <summary>
        /// Creates a progress tracker with the default delay of 500 ms before its window shows.
        /// </summary>
        public static ProgressTracker Create(int stepCount)
        {
            // stepCount must be positive, as V19's.
            if (stepCount <= 0)
                throw new ArgumentOutOfRangeException("stepCount", "Value must be positive.");
            return new ProgressTracker(stepCount, 500);
        }

        /// <summary>
        /// The message displayed in the progress.
        /// </summary>
        public string Message
        {
            get => message;
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                message = value;
                Tracker.SetMessage(message);
            }
        }

        /// <summary>
        /// The total number of steps.
        /// </summary>
        public int StepCount
        {
            get => Tracker.StepCount;
        }

        /// <summary>
        /// The current step, 0 through StepCount.
        /// </summary>
        public int Progress
        {
            get => Tracker.StepNumber;
            set
            {
                if (value < 0 || value > StepCount)
                    throw new ArgumentOutOfRangeException("value",
                        string.Format("Value must not be less than 0 or greater than StepCount ({0}).", StepCount));
                // Every step also resends the current Message to the host.
                Tracker.Step(value, Message);
            }
        }

        /// <summary>
        /// Ends the program's tracker, so call it once when the job finishes.
        /// </summary>
        public void Dispose()
        {
            Tracker.End();
        }
    }
}
