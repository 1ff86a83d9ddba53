using System;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// A tracker for measuring the step progress of a job.
    /// </summary>
    /// <remarks>
    /// You can create your own <b>ProgressTracker</b> object and use it to track the step progress of an operation.
    /// ProgressTracker objects give you control over the title, message text, number of steps, and even the
    /// delay before the progress dialog pops up.  This gives you control over all of the advisory information
    /// presented to the user if the operation takes a long time, which makes it easier to implement long
    /// operations in a OblaLio plug-in.  Only one progress tracker can be active at a time.  If you attempt
    /// to start one while there is another already active, the new ProgressTracker simply does nothing.
    /// </remarks>
    public class ProgressTracker : RemoteObject, IDisposable
    {
        /// <summary>
        /// Lazily obtained remote static helper used only for argument checking and construction.
        /// </summary>
        private static ProgressTrackerStatic Static
        {
            get => ProgressTrackerStatic.Instance;
        }

        /// <summary>
        /// There is a single host tracker instance; every ProgressTracker object drives that same
        /// instance.
        /// </summary>
        private static OblaLio.ProgressTracker Tracker
        {
            get => OblaLio.ProgressTracker.Instance;
        }

        private bool usePopupWindow;
        private string title = string.Empty;
        private string message = string.Empty;

        /// <summary>
        /// The delay arrives in milliseconds and the host takes seconds, so 500 becomes 0.5. The
        /// tracker starts with no popup until UsePopupWindow is set.
        /// </summary>
        internal ProgressTracker(int stepCount, int delay, int numParallelTasks)
        {
            Tracker.Start(null, stepCount, delay / 1000.0, ProgressPopupOptions.NoPopup, numParallelTasks);
        }

        #region Creation and creator members

        /// <summary>
        /// Creates a progress tracker. Uses a default delay of 500ms before popup window is displayed.
        /// </summary>
        /// <param name="stepCount">The number of steps for the job.</param>
        public static ProgressTracker Create(int stepCount)
        {
            // Default delay before a popup may appear is 500 ms.
            return Create(stepCount, 500);
        }

        /// <summary>
        /// Creates a progress tracker. Takes a user-defined intiate delay value.
        /// </summary>
        /// <param name="stepCount">The number of steps for the job.</param>
        /// <param name="delay">The time (in milliseconds) between the ProgressTracker being started
        /// and the popup window being displayed.</param>
        public static ProgressTracker Create(int stepCount, int delay)
        {
            ProgressTracker tracker = Static.Create(stepCount, delay, 0);
            // Kept alive so the remote tracker object is not collected while the caller still
            // holds it across the remoting boundary.
            Api.KeepAlive(tracker, true);
            return tracker;
        }

        /// <summary>
        /// Creates a progress tracker for parallel tasks.
        /// </summary>
        /// <param name="stepCount">The number of steps for the job.</param>
        /// <param name="delay">The time (in milliseconds) between the ProgressTracker being started
        /// and the popup window being displayed.</param>
        /// <param name="numParallelTasks">The number of separate parallel tasks with its own step count.</param>
        public static ProgressTracker CreateParallel(int stepCount, int delay, int numParallelTasks)
        {
            // Same as Create, but passes the parallel task count through; Create passes 0.
            ProgressTracker tracker = Static.Create(stepCount, delay, numParallelTasks);
            Api.KeepAlive(tracker, true);
            return tracker;
        }
        #endregion

        #region UsePopupWindow  members

        /// <summary>
        /// Whether to display the progress tracker as a popup window
        /// </summary>
        public bool UsePopupWindow
        {
            get => usePopupWindow;
            set
            {
                usePopupWindow = value;
                // The host is updated immediately; the local field only mirrors the last value for
                // the getter.
                Tracker.SetShowPopup(value);
            }
        }
        #endregion

        #region Title  members

        /// <summary>
        /// The title displayed in the progress tracker window, if there is one.  To choose whether a window
        /// is displayed, use <see cref="ProgressTracker.UsePopupWindow" />.
        /// </summary>
        public string Title
        {
            get => title;
            set
            {
                // Null is rejected, so the title is never null; it starts as an empty string.
                Argument.ObjectIsNotNull("value", value);
                title = value;
                Tracker.SetTitle(title);
            }
        }
        #endregion

        #region Message  members

        /// <summary>
        /// The message displayed in the progress
        /// </summary>
        public string Message
        {
            get => message;
            set
            {
                Argument.ObjectIsNotNull("value", value);
                message = value;
                Tracker.SetMessage(message);
            }
        }
        #endregion

        #region StepCount  members

        /// <summary>
        /// Returns the total number of steps the operation consists of
        /// </summary>

        public int StepCount
        {
            get => Tracker.StepCount;
        }
        #endregion

        #region Progress  members

        /// <summary>
        /// The current step of an operation for which ProgressTracker is providing feedback.
        /// </summary>
        public int Progress
        {
            get => Tracker.StepNumber;
            set
            {
                // Valid range is 0 through StepCount inclusive; with StepCount 10, values 0 to 10
                // are accepted and 11 throws.
                if (!ProgressIsInRange(value))
                    throw new ArgumentOutOfRangeException("value",
                        string.Format("Value must not be less than 0 or greater than StepCount ({0}).", StepCount));
                // Every step also resends the current Message to the host.
                Tracker.Step(value, Message);
            }
        }

        #endregion

        /// <summary>
        /// Set the progress of a parallel task.
        /// </summary>
        /// <param name="index"> The index of the task to update. </param>
        /// <param name="step"> The step number for the task. </param>
        /// <param name="message"> The message to display for the progress. </param>
        public void SetParallelProgress(int index, int step, string message)
        {
            // The index, step and message are passed to the host as given, with no range check.
            Tracker.StepParallel(index, step, message);
        }

        private bool ProgressIsInRange(int position)
        {
            return (0 <= position) && (position <= StepCount);
        }

        /// <summary>
        /// Dispose the progress tracker.
        /// </summary>
        public void Dispose()
        {
            // Ends the shared host tracker, so call it exactly once when the job finishes.
            Tracker.End();
        }
    }
}
