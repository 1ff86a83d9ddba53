using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a FixTolerantEdgesCommand on given edges and tolerant vertices, as picked.
    /// </summary>
    public class FixTolerantEdgesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixTolerantEdgesCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> points, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Points = points ?? new List<SelectionPoint>();
        }

        /// <summary>The edges and tolerant vertices to fix, as picked.</summary>
        public ICollection<SelectionPoint> Points { get; private set; }

        public override ICommand GetCommand()
        {
            return new FixTolerantEdgesCommand(window ?? InteractionWindow.ActiveWindow, Points);
        }
    }
}
