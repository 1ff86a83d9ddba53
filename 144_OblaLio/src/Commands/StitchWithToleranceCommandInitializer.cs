using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a StitchWithToleranceCommand on given bodies: the bodies, as picked, the
    /// largest gap, whether bodies are sewn to one another and whether coincident surfaces are
    /// searched for.
    /// </summary>
    public class StitchWithToleranceCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public StitchWithToleranceCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> bodies, double maxGap, bool allowMultipleBodies,
            bool findCoincidentSurfaces, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Bodies = bodies ?? new List<SelectionPoint>();
            MaxGap = maxGap;
            AllowMultipleBodies = allowMultipleBodies;
            FindCoincidentSurfaces = findCoincidentSurfaces;
        }

        /// <summary>The bodies to stitch, as picked.</summary>
        public ICollection<SelectionPoint> Bodies { get; private set; }

        /// <summary>The largest gap between edges that are sewn.</summary>
        public double MaxGap { get; private set; }

        /// <summary>Whether bodies are sewn to one another.</summary>
        public bool AllowMultipleBodies { get; private set; }

        /// <summary>Whether coincident surfaces are searched for.</summary>
        public bool FindCoincidentSurfaces { get; private set; }

        public override ICommand GetCommand()
        {
            return new StitchWithToleranceCommand(window ?? InteractionWindow.ActiveWindow, Bodies, MaxGap, AllowMultipleBodies, FindCoincidentSurfaces, false);
        }
    }
}
