/*
 * Supplies added, modified and deleted evaluations together with the command info; Command is the
 * only settable member.
 */
using System.Collections.Generic;

namespace OblaLio.Commands.Script
{
    public interface ITrackerCommandInitializer
    {
        ICollection<IEvaluation> AddedItems { get; }
        ICollection<IEvaluation> ModifiedItems { get; }
        ICollection<IEvaluation> DeletedItems { get; }

        ICommandInfo CommandInfo { get; }
        ICommand Command { get; set; }
    }
}
