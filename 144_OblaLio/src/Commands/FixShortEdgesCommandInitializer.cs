using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a FixShortEdgesCommand on given edges: the edges, as picked, and the
    /// length below which an edge is short.
    /// </summary>
    public class FixShortEdgesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixShortEdgesCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> edges, double tolerance, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Edges = edges;
            Tolerance = tolerance;
        }

        /// <summary>The edges to fix, as picked.</summary>
        public ICollection<SelectionPoint> Edges { get; private set; }

        /// <summary>The length below which an edge is short.</summary>
        public double Tolerance { get; private set; }

        public override ICommand GetCommand()
        {
            return new FixShortEdgesCommand(window ?? InteractionWindow.ActiveWindow, Edges ?? new List<SelectionPoint>(), Tolerance);
        }
    }
}
