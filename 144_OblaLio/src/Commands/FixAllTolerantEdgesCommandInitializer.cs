using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a find-and-fix of inexact edges over the active window's part: the
    /// selection points of the excluded problem areas. The fixes to run may be set
    /// (<see cref="SetCommand"/>); otherwise each improvable edge (at 15 degrees, as the scripting
    /// search finds them) of the bodies of the part, less the excluded ones, gets its fix when the
    /// command is made.
    /// </summary>
    public class FixAllTolerantEdgesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private List<IFixCommand> commands;

        public FixAllTolerantEdgesCommandInitializer(IInteractionWindow window, ICollection<ICollection<SelectionPoint>> excludedAreas, bool fromSelection, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            ExcludedAreas = excludedAreas ?? new List<ICollection<SelectionPoint>>();
            FromSelection = fromSelection;
        }

        /// <summary>The selection points of each excluded problem area.</summary>
        public ICollection<ICollection<SelectionPoint>> ExcludedAreas { get; private set; }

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
                foreach (INominalBody body in CurrentPartHelper.GetRootPart(activeWindow).Bodies)
                {
                    foreach (INominalEdge edge in FindFixHelper.FindImprovableEdges(body, AngleHelper.ToRadians(15), null))
                    {
                        if (!excluded.Contains(edge))
                            commands.Add(new FixTolerantEdgesCommand(activeWindow, SelectionPoint.CreateCollection(new IEvaluation[] { edge })));
                    }
                }
            }
            return new FixArrayCommand(commands, false, FromSelection);
        }
    }
}
