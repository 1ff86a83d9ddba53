using System;

namespace SyreNor
{
    /// <summary>
    /// Remembers the last progress report sent to the host so that repeats can be suppressed.
    /// </summary>
    internal class ProgressData
    {
        public int OverallProgress { get; set; }
        public int PhaseProgress { get; set; }
        public string PhaseMessage { get; set; }

        /// <summary>
        /// Set the fields in this ProgressData object if new parameters are different.
        /// </summary>
        /// <param name="overallProgress">Overall progress of plug-in transfer.</param>
        /// <param name="phaseProgress">Progress of the specific transfer phase.</param>
        /// <param name="phaseMessage">Description of transfer phase</param>
        public bool SetIfChanged(int overallProgress, int phaseProgress, string phaseMessage)
        {
            if (OverallProgress == overallProgress && 
                PhaseProgress == phaseProgress && 
                PhaseMessage == phaseMessage)
            {
                return false;
            }
            else
            {
                OverallProgress = overallProgress;
                PhaseProgress = phaseProgress;
                PhaseMessage = phaseMessage;
                return true;
            }
        }


    }
}
