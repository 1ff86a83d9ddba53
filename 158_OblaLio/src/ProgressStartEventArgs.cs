using System;

namespace OblaLio
{
    /// <summary>
    /// Data of the start of progress tracking: the title, the number of steps, the delay in seconds
    /// before progress is shown, the popup options and the number of parallel slots.
    /// </summary>
    public class ProgressStartEventArgs : EventArgs
    {
        public ProgressStartEventArgs(string title, int numberSteps, double startDelay, ProgressPopupOptions popupOptions, int numParallelTasks)
        {
            Title = title;
            NumberSteps = numberSteps;
            StartDelay = startDelay;
            PopupOptions = popupOptions ?? ProgressPopupOptions.NoPopup;
            NumParallelTasks = numParallelTasks;
        }

        public string Title { get; private set; }
        public int NumberSteps { get; private set; }
        /// <summary>
        /// In seconds.
        /// </summary>
        public double StartDelay { get; private set; }
        public ProgressPopupOptions PopupOptions { get; private set; }
        public int NumParallelTasks { get; private set; }
    }
}
