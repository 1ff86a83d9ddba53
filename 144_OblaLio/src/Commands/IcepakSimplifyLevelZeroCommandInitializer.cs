using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an IcepakSimplifyLevelZeroCommand: the bodies, as picked, and its options.
    /// </summary>
    public class IcepakSimplifyLevelZeroCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public IcepakSimplifyLevelZeroCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> selPointBodies, bool preserveOriginal, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            SelPointBodies = selPointBodies ?? new List<SelectionPoint>();
            PreserveOriginal = preserveOriginal;
        }

        /// <summary>The bodies to simplify, as picked.</summary>
        public ICollection<SelectionPoint> SelPointBodies { get; private set; }

        /// <summary>Whether the bodies are kept beside their simplified bodies.</summary>
        public bool PreserveOriginal { get; private set; }

        public override ICommand GetCommand()
        {
            List<INominalBody> bodies = SelectionPoint.Evaluations(SelPointBodies).OfType<INominalBody>().ToList();
            return new IcepakSimplifyLevelZeroCommand(window ?? InteractionWindow.ActiveWindow, bodies, PreserveOriginal);
        }
    }
}
