using System;

namespace OblaLio
{
    /// <summary>
    /// Data of one step of a parallel slot; a null step number or message leaves that part as it
    /// was.
    /// </summary>
    public class ParallelProgressStepEventArgs : EventArgs
    {
        public ParallelProgressStepEventArgs(int slotIndex, int? stepNumber, string message)
        {
            SlotIndex = slotIndex;
            StepNumber = stepNumber;
            Message = message;
        }

        public int SlotIndex { get; private set; }
        public int? StepNumber { get; private set; }
        public string Message { get; private set; }
    }
}
