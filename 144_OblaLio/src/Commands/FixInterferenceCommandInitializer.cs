using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a FixInterferenceCommand on given bodies: the bodies, as picked, and
    /// whether the smaller of two bodies is cut.
    /// </summary>
    public class FixInterferenceCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixInterferenceCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> bodies, bool cutSmallerBody, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Bodies = bodies ?? new List<SelectionPoint>();
            CutSmallerBody = cutSmallerBody;
        }

        /// <summary>The interfering bodies, as picked.</summary>
        public ICollection<SelectionPoint> Bodies { get; private set; }

        /// <summary>Whether the smaller of two bodies is cut (else the larger).</summary>
        public bool CutSmallerBody { get; private set; }

        public override ICommand GetCommand()
        {
            return new FixInterferenceCommand(window ?? InteractionWindow.ActiveWindow, Bodies, CutSmallerBody);
        }
    }
}
