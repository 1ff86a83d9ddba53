using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an IcepakSimplifyLevelOneCommand: the bodies, as picked, and its options.
    /// </summary>
    public class IcepakSimplifyLevelOneCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public IcepakSimplifyLevelOneCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> selPointBodies, bool cleanUp, bool split, bool randomizeColors, bool preserveOriginal, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            SelPointBodies = selPointBodies ?? new List<SelectionPoint>();
            CleanUp = cleanUp;
            Split = split;
            RandomizeColors = randomizeColors;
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

        /// <summary>Whether the bodies are kept beside their simplified bodies.</summary>
        public bool PreserveOriginal { get; private set; }

        public override ICommand GetCommand()
        {
            List<INominalBody> bodies = SelectionPoint.Evaluations(SelPointBodies).OfType<INominalBody>().ToList();
            return new IcepakSimplifyLevelOneCommand(window ?? InteractionWindow.ActiveWindow, bodies, CleanUp, Split, RandomizeColors, PreserveOriginal);
        }
    }
}
