using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a find-and-fix of duplicate faces over the active window's part: the
    /// selection points of the excluded problem areas and the largest gap between duplicates. The
    /// fixes to run may be set (<see cref="SetCommand"/>); otherwise each group of duplicate faces
    /// found in the bodies of the part, less the excluded ones, gets its fix when the command is
    /// made.
    /// </summary>
    public class FixAllDuplicateFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private List<IFixCommand> commands;

        public FixAllDuplicateFacesCommandInitializer(IInteractionWindow window, ICollection<ICollection<SelectionPoint>> excludedAreas, double maxGap,
            bool fromSelection, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            ExcludedAreas = excludedAreas ?? new List<ICollection<SelectionPoint>>();
            MaxGap = maxGap;
            FromSelection = fromSelection;
        }

        /// <summary>The selection points of each excluded problem area.</summary>
        public ICollection<ICollection<SelectionPoint>> ExcludedAreas { get; private set; }

        /// <summary>The largest gap between duplicates.</summary>
        public double MaxGap { get; private set; }

        /// <summary>Whether the fixes come from the selection rather than from found problem areas.</summary>
        public bool FromSelection { get; private set; }

        /// <summary>Sets the fixes the command runs.</summary>
        public void SetCommand(IEnumerable<IFixCommand> fixCommands)
        {
            commands = fixCommands.ToList();
        }

        public override ICommand GetCommand()
        {
            if (commands == null)
            {
                IInteractionWindow activeWindow = window ?? InteractionWindow.ActiveWindow;
                var excluded = new HashSet<IEvaluation>(ExcludedAreas.SelectMany(a => SelectionPoint.Evaluations(a)));
                commands = new List<IFixCommand>();
                foreach (IList<INominalFace> group in FindFixHelper.FindDuplicateFaces(activeWindow, CurrentPartHelper.GetRootPart(activeWindow).Bodies, MaxGap, new FindInterruptor(null)))
                {
                    if (!group.Any(f => excluded.Contains(f)))
                        commands.Add(new FixDuplicateFacesCommand(activeWindow, SelectionPoint.CreateCollection(group.Cast<IEvaluation>()), MaxGap));
                }
            }
            return new FixArrayCommand(commands, false, FromSelection);
        }
    }
}
