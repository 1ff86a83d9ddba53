using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an IcepakSimplifyLevelTwoCommand: the bodies, as picked, and its options.
    /// </summary>
    public class IcepakSimplifyLevelTwoCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public IcepakSimplifyLevelTwoCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> selPointBodies, bool cleanUp, bool split, bool randomizeColors, int enforceAxis, int pointsOnArc, double lengthThreshold, bool preserveOriginal, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            SelPointBodies = selPointBodies ?? new List<SelectionPoint>();
            CleanUp = cleanUp;
            Split = split;
            RandomizeColors = randomizeColors;
            EnforceAxis = enforceAxis;
            PointsOnArc = pointsOnArc;
            LengthThreshold = lengthThreshold;
            PreserveOriginal = preserveOriginal;
        }

        /// <summary>The bodies to simplify, as picked.</summary>
        public ICollection<SelectionPoint> SelPointBodies { get; private set; }

        /// <summary>Whether the simplified bodies are cleaned up.</summary>
        public bool CleanUp { get; private set; }

        /// <summary>Whether the simplified bodies are split.</summary>
        public bool Split { get; private set; }

        /// <summary>Whether the simplified bodies get random colours.</summary>
        public bool RandomizeColors { get; private set; }

        /// <summary>The axis the simplified bodies are aligned to, as the modeler numbers it.</summary>
        public int EnforceAxis { get; private set; }

        /// <summary>How many points a curved edge is approximated by.</summary>
        public int PointsOnArc { get; private set; }

        /// <summary>The length below which an edge is dropped.</summary>
        public double LengthThreshold { get; private set; }

        /// <summary>Whether the bodies are kept beside their simplified bodies.</summary>
        public bool PreserveOriginal { get; private set; }

        public override ICommand GetCommand()
        {
            List<INominalBody> bodies = SelectionPoint.Evaluations(SelPointBodies).OfType<INominalBody>().ToList();
            return new IcepakSimplifyLevelTwoCommand(window ?? InteractionWindow.ActiveWindow, bodies, CleanUp, Split, RandomizeColors, EnforceAxis, PointsOnArc, LengthThreshold, PreserveOriginal);
        }
    }
}
