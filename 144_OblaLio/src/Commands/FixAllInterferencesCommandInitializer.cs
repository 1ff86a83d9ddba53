using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a find-and-fix of interfering bodies over the active window's part: the
    /// selection points of the excluded problem areas and whether the smaller body of each pair is
    /// cut. Each interference found among the bodies of the part, less the excluded ones, gets its
    /// fix when the command is made.
    /// </summary>
    public class FixAllInterferencesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixAllInterferencesCommandInitializer(IInteractionWindow window, ICollection<ICollection<SelectionPoint>> excludedAreas, bool cutSmallerBodies, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            ExcludedAreas = excludedAreas ?? new List<ICollection<SelectionPoint>>();
            CutSmallerBodies = cutSmallerBodies;
        }

        /// <summary>The selection points of each excluded problem area.</summary>
        public ICollection<ICollection<SelectionPoint>> ExcludedAreas { get; private set; }

        /// <summary>Whether the smaller body of each pair is cut (else the larger).</summary>
        public bool CutSmallerBodies { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = window ?? InteractionWindow.ActiveWindow;
            var excluded = new HashSet<INominalBody>(ExcludedAreas.SelectMany(a => SelectionPoint.Evaluations(a))
                .Select(BodyCombineHelper.GetNominalBody).Where(b => b != null));
            var commands = new List<IFixCommand>();
            foreach (IntersectHelper.VolumeIntersectionResult result in FindFixHelper.FindInterferenceBodies(CurrentPartHelper.GetRootPart(activeWindow).Bodies, new FindInterruptor(null)))
            {
                if (!result.InterferingBodies.Any(b => excluded.Contains(b)))
                    commands.Add(new FixInterferenceCommand(activeWindow, SelectionPoint.CreateCollection(result.InterferingBodies.Cast<IEvaluation>()), CutSmallerBodies));
            }
            return new FixInterferenceCommandWrapper(commands, false, ExcludedAreas);
        }
    }
}
