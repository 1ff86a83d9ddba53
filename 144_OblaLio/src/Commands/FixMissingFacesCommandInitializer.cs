using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a FixMissingFacesCommand: the picked edges of the opening, the fixing
    /// method, the limits the opening was found with and whether each chain is closed on its own.
    /// </summary>
    public class FixMissingFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixMissingFacesCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> edges, FixMissingFacesCommand.FixMethods fixMethod,
            double angle, double distance, bool allowMultiPatch, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Edges = edges;
            FixMethod = fixMethod;
            Angle = angle;
            Distance = distance;
            AllowMultiPatch = allowMultiPatch;
        }

        /// <summary>The edges of the opening, as picked.</summary>
        public ICollection<SelectionPoint> Edges { get; private set; }

        /// <summary>How the opening is closed.</summary>
        public FixMissingFacesCommand.FixMethods FixMethod { get; private set; }

        /// <summary>The largest angle the opening was found with, in radians.</summary>
        public double Angle { get; private set; }

        /// <summary>The largest distance the opening was found with.</summary>
        public double Distance { get; private set; }

        /// <summary>Whether each connected chain of the edges is closed on its own.</summary>
        public bool AllowMultiPatch { get; private set; }

        public override ICommand GetCommand()
        {
            return new FixMissingFacesCommand(window ?? InteractionWindow.ActiveWindow, Edges ?? new List<SelectionPoint>(), FixMethod, Angle, Distance, AllowMultiPatch);
        }
    }
}
