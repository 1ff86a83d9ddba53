/*
 * Carries the evaluations that formed a solution domain before and after a change, for handlers of
 * that change event.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
    public class SolutionDomainChangedEventArgs : EventArgs
    {
        public ICollection<IEvaluation> PreviousBodies { get; }

        public ICollection<IEvaluation> CurrentBodies { get; }

        public SolutionDomainChangedEventArgs(
          ICollection<IEvaluation> previous,
          ICollection<IEvaluation> current)
        {
            this.PreviousBodies = previous;
            this.CurrentBodies = current;
        }
    }
}
