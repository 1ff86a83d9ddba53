using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a FixGapsCommand on given gap edges: the edges, as picked, and the
    /// angle and distance limits.
    /// </summary>
    public class FixGapsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixGapsCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> edges, FixGapsOptions options, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Edges = edges ?? new List<SelectionPoint>();
            Options = options ?? FixGapsOptions.Default;
        }

        /// <summary>The gap edges, as picked.</summary>
        public ICollection<SelectionPoint> Edges { get; private set; }

        /// <summary>The angle and distance limits.</summary>
        public FixGapsOptions Options { get; private set; }

        public override ICommand GetCommand()
        {
            return new FixGapsCommand(window ?? InteractionWindow.ActiveWindow, Edges, Options);
        }
    }
}
