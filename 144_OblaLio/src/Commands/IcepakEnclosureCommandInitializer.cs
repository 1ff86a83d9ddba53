using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays Icepak enclosures (<see cref="IcepakEnclosureCommand"/>): the bodies as
    /// picked, which of the six sides are thin boundaries, and whether the originals are kept.
    /// </summary>
    public class IcepakEnclosureCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public IcepakEnclosureCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> selPointBodies, bool minXThin, bool maxXThin, bool minYThin,
            bool maxYThin, bool minZThin, bool maxZThin, bool preserveOriginal, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            SelPointBodies = selPointBodies ?? new List<SelectionPoint>();
            MinXThin = minXThin;
            MaxXThin = maxXThin;
            MinYThin = minYThin;
            MaxYThin = maxYThin;
            MinZThin = minZThin;
            MaxZThin = maxZThin;
            PreserveOriginal = preserveOriginal;
        }

        /// <summary>The bodies, as picked.</summary>
        public ICollection<SelectionPoint> SelPointBodies { get; private set; }

        public bool MinXThin { get; private set; }

        public bool MaxXThin { get; private set; }

        public bool MinYThin { get; private set; }

        public bool MaxYThin { get; private set; }

        public bool MinZThin { get; private set; }

        public bool MaxZThin { get; private set; }

        /// <summary>Whether the original bodies are kept.</summary>
        public bool PreserveOriginal { get; private set; }

        public override ICommand GetCommand()
        {
            List<INominalBody> bodies = SelectionPoint.Evaluations(SelPointBodies).OfType<INominalBody>().ToList();
            return new IcepakEnclosureCommand(window ?? InteractionWindow.ActiveWindow, bodies, MinXThin, MaxXThin, MinYThin, MaxYThin, MinZThin, MaxZThin, PreserveOriginal);
        }
    }
}
