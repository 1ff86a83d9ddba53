using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SelectAssociatedGeometryCommand in the active window: the block
    /// entities whose geometry is selected.
    /// </summary>
    public class SelectAssociatedGeometryCommandInitializer : EvalTrackerCommandInitializer
    {
        public SelectAssociatedGeometryCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> blockSelection, ICommandInfo info = null)
            : base(false, info)
        {
            BlockSelection = blockSelection ?? new List<IEvaluation>();
        }

        /// <summary>The block entities, as selected.</summary>
        public ICollection<IEvaluation> BlockSelection { get; private set; }

        public override ICommand GetCommand()
        {
            return new SelectAssociatedGeometryCommand(InteractionWindow.ActiveWindow, BlockSelection);
        }
    }
}
