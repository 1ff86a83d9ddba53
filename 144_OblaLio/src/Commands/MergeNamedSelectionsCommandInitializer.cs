using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a MergeNamedSelectionsCommand: the target named selection and the
    /// named selections merged into it.
    /// </summary>
    public class MergeNamedSelectionsCommandInitializer : EvalTrackerCommandInitializer
    {
        public MergeNamedSelectionsCommandInitializer(INamedSelection targetNamedSelection, ICollection<INamedSelection> mergingNamedSelections, ICommandInfo info = null)
            : base(info != null, info)
        {
            TargetNamedSelection = targetNamedSelection;
            MergingNamedSelections = mergingNamedSelections ?? new List<INamedSelection>();
        }

        /// <summary>The named selection that takes the others' objects.</summary>
        public INamedSelection TargetNamedSelection { get; private set; }

        /// <summary>The named selections merged into the target.</summary>
        public ICollection<INamedSelection> MergingNamedSelections { get; private set; }

        public override ICommand GetCommand()
        {
            return new MergeNamedSelectionsCommand(TargetNamedSelection, MergingNamedSelections);
        }
    }
}
