using System;

namespace OblaLio.Journal
{
    /// <summary>
    /// A replay's outcome as it is reported; a handler may change it (a check of its own that failed) before it
    /// is recorded.
    /// </summary>
    public class ReplayOutcomeEventArgs : EventArgs
    {
        public ReplayOutcomeEventArgs(ReplayOutcome outcome)
        {
            Outcome = outcome;
        }

        public ReplayOutcome Outcome { get; set; }
    }
}
