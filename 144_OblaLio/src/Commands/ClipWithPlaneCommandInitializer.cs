using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ClipWithPlaneCommand for one datum plane (its clipping turned on or
    /// off); given no datum, the replay turns every clip off.
    /// </summary>
    public class ClipWithPlaneCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public ClipWithPlaneCommandInitializer(IInteractionWindow window, IDatum planes, ICommandInfo info = null)
            : base(false, info)
        {
            this.window = window;
            Planes = planes;
            Name = "Clip with Plane";
        }

        /// <summary>The datum plane clipped with.</summary>
        public IDatum Planes { get; private set; }

        public override ICommand GetCommand()
        {
            var datums = new List<IDatumPlanarBase>();
            if (Planes != null)
                datums.Add(Planes);
            return new ClipWithPlaneCommand(InteractionWindow.ActiveWindow ?? window, datums);
        }
    }
}
