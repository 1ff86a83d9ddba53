using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a find-and-fix stitch over the active window's part: the selection
    /// points of the excluded problem areas, the largest gap, whether bodies are sewn to one
    /// another, whether coincident surfaces are searched for and whether stitching keeps within
    /// components. The stitches to run may be set (<see cref="SetCommand"/>); otherwise the bodies
    /// of the part, less those of the excluded areas, are stitched.
    /// </summary>
    public class StitchAllWithToleranceCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private List<IFixCommand> commands;

        public StitchAllWithToleranceCommandInitializer(IInteractionWindow window, ICollection<ICollection<SelectionPoint>> excludedAreas, double maxGap,
            bool allowMultipleBodies, bool findCoincidentSurfaces, bool maintainComponents, bool fromSelection, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            ExcludedAreas = excludedAreas ?? new List<ICollection<SelectionPoint>>();
            MaxGap = maxGap;
            AllowMultipleBodies = allowMultipleBodies;
            FindCoincidentSurfaces = findCoincidentSurfaces;
            MaintainComponents = maintainComponents;
            FromSelection = fromSelection;
        }

        /// <summary>The selection points of each excluded problem area.</summary>
        public ICollection<ICollection<SelectionPoint>> ExcludedAreas { get; private set; }

        /// <summary>The largest gap between edges that are sewn.</summary>
        public double MaxGap { get; private set; }

        /// <summary>Whether bodies are sewn to one another.</summary>
        public bool AllowMultipleBodies { get; private set; }

        /// <summary>Whether coincident surfaces are searched for.</summary>
        public bool FindCoincidentSurfaces { get; private set; }

        /// <summary>Whether stitching keeps within components.</summary>
        public bool MaintainComponents { get; private set; }

        /// <summary>Whether the stitches come from the selection rather than from found problem areas.</summary>
        public bool FromSelection { get; private set; }

        /// <summary>Sets the stitches the command runs.</summary>
        public void SetCommand(List<IFixCommand> fixCommands)
        {
            commands = fixCommands;
        }

        public override ICommand GetCommand()
        {
            if (commands == null)
            {
                IInteractionWindow activeWindow = window ?? InteractionWindow.ActiveWindow;
                var excluded = new HashSet<INominalBody>(ExcludedAreas.SelectMany(a => SelectionPoint.Evaluations(a))
                    .Select(BodyCombineHelper.GetNominalBody).Where(b => b != null));
                List<IEvaluation> bodies = CurrentPartHelper.GetRootPart(activeWindow).Bodies
                    .Where(b => !excluded.Contains(b)).Cast<IEvaluation>().ToList();
                commands = new List<IFixCommand>
                {
                    new StitchWithToleranceCommand(activeWindow, SelectionPoint.CreateCollection(bodies), MaxGap, AllowMultipleBodies, FindCoincidentSurfaces, MaintainComponents)
                };
            }
            return new FixArrayCommand(commands, false, FromSelection);
        }
    }
}
