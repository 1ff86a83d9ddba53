using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a FixMergeableEdgesCommand on given edges, as picked.
    /// </summary>
    public class FixMergeableEdgesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixMergeableEdgesCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> points, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Points = points ?? new List<SelectionPoint>();
        }

        /// <summary>The edges to remove, as picked.</summary>
        public ICollection<SelectionPoint> Points { get; private set; }

        public override ICommand GetCommand()
        {
            return new FixMergeableEdgesCommand(window ?? InteractionWindow.ActiveWindow, Points);
        }
    }
}
