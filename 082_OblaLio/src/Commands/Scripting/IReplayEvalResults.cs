using System.Collections.Generic;

namespace OblaLio.Commands.Scripting
{
    /// <summary>
    /// Replay results that give the evaluations a replayed step created (read by the flyout and
    /// merged over several runs by the outer results).
    /// </summary>
    public interface IReplayEvalResults
    {
        ICollection<IEvaluation> GetCreated();
    }
}
