using System.Collections.Generic;

namespace OblaLio.Commands.Script
{
    /// <summary>
    /// A command that reports what it created, modified and deleted itself, which
    /// EvalTrackerCommandInitializer prefers over comparing snapshots.
    /// </summary>
    public interface ICreatedTrackerCommand
    {
        IEnumerable<IEvaluation> CreatedEvals { get; }
        IEnumerable<IEvaluation> ModifiedEvals { get; }
        IEnumerable<IEvaluation> DeletedEvals { get; }
    }
}
