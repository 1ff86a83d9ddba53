using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an ExplodeNamedSelectionsCommand: the named selections exploded.
    /// </summary>
    public class ExplodeNamedSelectionsCommandInitializer : EvalTrackerCommandInitializer
    {
        public ExplodeNamedSelectionsCommandInitializer(ICollection<INamedSelection> targetNamedSelections, ICommandInfo info = null)
            : base(info != null, info)
        {
            TargetNamedSelections = targetNamedSelections ?? new List<INamedSelection>();
        }

        /// <summary>The named selections exploded.</summary>
        public ICollection<INamedSelection> TargetNamedSelections { get; private set; }

        public override ICommand GetCommand()
        {
            return new ExplodeNamedSelectionsCommand(TargetNamedSelections);
        }
    }
}
