using System;

namespace OblaLio
{
    /// <summary>
    /// The one progress tracker of the program. A run goes from Start to End; a Start while a run is
    /// going does not start another, and only the End that balances the first Start ends the run.
    /// The window follows the run through the events.
    /// </summary>
    public class ProgressTracker
    {
        private readonly object sync = new object();
        private int startCount;
        private int stepNumber;
        private int stepCount;
        private string message;

        private ProgressTracker()
        {
        }

        public static ProgressTracker Instance
        {
            get { return Singleton<ProgressTracker>.Instance; }
        }

        public event ProgressStartEventHandler TrackingStarted;
        public event ProgressStepEventHandler TrackingStep;
        public event ParallelProgressStepEventHandler ParallelTrackingStep;
        public event EventHandler TrackingEnd;
        public event ProgressPropertyChangedEventHandler PropertyChanged;

        public bool IsRunning
        {
            get { return startCount > 0; }
        }

        public int StepNumber
        {
            get { return stepNumber; }
        }

        public int StepCount
        {
            get { return stepCount; }
        }

        public string Message
        {
            get { return message; }
        }

        public void Start(string title, int numberSteps)
        {
            Start(title, numberSteps, 0, ProgressPopupOptions.NoPopup, 0);
        }

        /// <summary>
        /// Starts a run of numberSteps steps, shown after delay seconds.
        /// </summary>
        public void Start(string title, int numberSteps, double delay, ProgressPopupOptions popupOptions, int numParallelTasks)
        {
            lock (sync)
            {
                if (startCount++ > 0)
                    return;
                stepNumber = 0;
                stepCount = numberSteps;
                message = null;
            }
            var handler = TrackingStarted;
            if (handler != null)
                handler(this, new ProgressStartEventArgs(title, numberSteps, delay, popupOptions, numParallelTasks));
        }

        /// <summary>
        /// Ends the run started by the first Start; an End without a run does nothing.
        /// </summary>
        public void End()
        {
            lock (sync)
            {
                if (startCount == 0 || --startCount > 0)
                    return;
            }
            var handler = TrackingEnd;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public void Step()
        {
            Step(stepNumber + 1, message);
        }

        public void Step(string message)
        {
            Step(stepNumber + 1, message);
        }

        public void Step(int newStepNumber)
        {
            Step(newStepNumber, message);
        }

        public void Step(int newStepNumber, string newMessage)
        {
            if (!IsRunning)
                return;
            stepNumber = newStepNumber;
            message = newMessage;
            RaiseStep();
        }

        public void SetMessage(string newMessage)
        {
            if (!IsRunning)
                return;
            message = newMessage;
            RaiseStep();
        }

        public void SetStepCount(int newStepCount)
        {
            if (!IsRunning)
                return;
            stepCount = newStepCount;
            RaiseStep();
        }

        /// <summary>
        /// Sets the step and the count at once, for a sub task that rescales the run.
        /// </summary>
        internal void InternalSetStepCount(int newStepNumber, int newStepCount)
        {
            stepNumber = newStepNumber;
            stepCount = newStepCount;
        }

        public void StepParallel(int slotIndex, int? newStepNumber, string newMessage)
        {
            if (!IsRunning)
                return;
            var handler = ParallelTrackingStep;
            if (handler != null)
                handler(this, new ParallelProgressStepEventArgs(slotIndex, newStepNumber, newMessage));
        }

        public void SetShowPopup(bool show)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new ProgressPropertyChangedEventArgs(show, null));
        }

        public void SetTitle(string title)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new ProgressPropertyChangedEventArgs(null, title));
        }

        private void RaiseStep()
        {
            var handler = TrackingStep;
            if (handler != null)
                handler(this, new ProgressStepEventArgs(stepNumber, stepCount, message));
        }
    }
}
