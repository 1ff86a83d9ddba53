using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ChamferCommand: the edges and faces picked, the left and right
    /// distances, whether a copy of the bodies is kept as they were, and the stops.
    /// </summary>
    public class ChamferCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public ChamferCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints, double distance1, double distance2,
            bool copy, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            SelectionPoints = selectionPoints ?? new List<SelectionPoint>();
            Distance1 = distance1;
            Distance2 = distance2;
            Copy = copy;
        }

        /// <summary>The edges and faces picked.</summary>
        public ICollection<SelectionPoint> SelectionPoints { get; private set; }

        /// <summary>The distance on the left of the edges.</summary>
        public double Distance1 { get; private set; }

        /// <summary>The distance on the right of the edges.</summary>
        public double Distance2 { get; private set; }

        /// <summary>Whether a copy of each body is kept as it was.</summary>
        public bool Copy { get; private set; }

        /// <summary>The stops of the chamfer, each on its edge (null for none).</summary>
        public ICollection<ChamferStopRecorder> ChamferStops { get; set; }

        public override ICommand GetCommand()
        {
            var command = new ChamferCommand(window ?? InteractionWindow.ActiveWindow);
            command.Reset(command.Window, SelectionPoints.ToList());
            command.Update(Distance1, Distance2, false);
            if (ChamferStops != null)
            {
                foreach (ChamferStopRecorder stop in ChamferStops.Where(s => s != null && s.Edge != null))
                    command.AddStop(stop.Edge, stop.Stop);
            }
            command.Copy = Copy;
            return command;
        }
    }
}
