using System;

namespace OblaLio
{
    /// <summary>
    /// Data of one step of progress: the step reached, the number of steps and the message.
    /// </summary>
    public class ProgressStepEventArgs : EventArgs
    {
        public ProgressStepEventArgs(int stepNumber, int stepCount, string message)
        {
            StepNumber = stepNumber;
            StepCount = stepCount;
            Message = message;
        }

        public int StepNumber { get; private set; }
        public int StepCount { get; private set; }
        public string Message { get; private set; }
    }
}
