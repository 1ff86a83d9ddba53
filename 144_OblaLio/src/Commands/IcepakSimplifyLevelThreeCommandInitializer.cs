using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an IcepakSimplifyLevelThreeCommand: the bodies, as picked, and its options.
    /// </summary>
    public class IcepakSimplifyLevelThreeCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public IcepakSimplifyLevelThreeCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> selPointBodies, int facetQuality, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            SelPointBodies = selPointBodies ?? new List<SelectionPoint>();
            FacetQuality = facetQuality;
        }

        /// <summary>The bodies to simplify, as picked.</summary>
        public ICollection<SelectionPoint> SelPointBodies { get; private set; }

        /// <summary>The facet quality, 1 (very coarse) to 5 (very fine).</summary>
        public int FacetQuality { get; private set; }

        public override ICommand GetCommand()
        {
            List<INominalBody> bodies = SelectionPoint.Evaluations(SelPointBodies).OfType<INominalBody>().ToList();
            return new IcepakSimplifyLevelThreeCommand(window ?? InteractionWindow.ActiveWindow, bodies, FacetQuality);
        }
    }
}
