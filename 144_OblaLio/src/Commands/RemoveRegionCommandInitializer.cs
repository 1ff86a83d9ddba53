using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a RemoveRegionCommand: the regions (bodies, meshes, or faces of them)
    /// removed. The script generators read the targets field.
    /// </summary>
    public class RemoveRegionCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        /// <summary>The regions removed.</summary>
        public ICollection<IEvaluation> targets;

        public RemoveRegionCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> targets, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            this.targets = targets;
        }

        public override ICommand GetCommand()
        {
            return new RemoveRegionCommand(this.window ?? InteractionWindow.ActiveWindow, this.targets);
        }
    }
}
