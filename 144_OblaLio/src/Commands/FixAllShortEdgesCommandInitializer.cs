using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a find-and-fix of short edges over the active window's part: the
    /// selection points of the problem areas (the ones fixed when the fix is from the selection,
    /// else the ones excluded) and the length below which an edge is short. The fixes to run may
    /// be set (<see cref="SetCommand"/>); otherwise the short edges are found when the command is
    /// made.
    /// </summary>
    public class FixAllShortEdgesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private List<IFixCommand> commands;

        public FixAllShortEdgesCommandInitializer(IInteractionWindow window, ICollection<ICollection<SelectionPoint>> points, double tolerance,
            bool showPopupProgressForm, bool fromSelection, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Points = points ?? new List<ICollection<SelectionPoint>>();
            Tolerance = tolerance;
            ShowPopupProgressForm = showPopupProgressForm;
            FromSelection = fromSelection;
        }

        /// <summary>The selection points of each problem area recorded.</summary>
        public ICollection<ICollection<SelectionPoint>> Points { get; private set; }

        /// <summary>The length below which an edge is short.</summary>
        public double Tolerance { get; private set; }

        /// <summary>Whether the fixes report their progress text while they run.</summary>
        public bool ShowPopupProgressForm { get; private set; }

        /// <summary>Whether the recorded problem areas are the ones fixed (else the ones excluded).</summary>
        public bool FromSelection { get; private set; }

        /// <summary>Sets the fixes the command runs.</summary>
        public void SetCommand(List<IFixCommand> fixCommands)
        {
            commands = fixCommands;
        }

        public override ICommand GetCommand()
        {
            if (commands == null)
            {
                IInteractionWindow activeWindow = window ?? InteractionWindow.ActiveWindow;
                commands = new List<IFixCommand>();
                if (FromSelection)
                {
                    foreach (ICollection<SelectionPoint> area in Points)
                        commands.Add(new FixShortEdgesCommand(activeWindow, area, Tolerance));
                }
                else
                {
                    var excluded = new HashSet<IEvaluation>(Points.SelectMany(p => SelectionPoint.Evaluations(p)));
                    List<IEvaluation> edges = FindFixHelper.FindShortEdges(CurrentPartHelper.GetRootPart(activeWindow).Bodies, Tolerance)
                        .Where(e => !excluded.Contains(e)).Cast<IEvaluation>().ToList();
                    commands.Add(new FixShortEdgesCommand(activeWindow, SelectionPoint.CreateCollection(edges), Tolerance));
                }
            }
            return new FixArrayCommand(commands, ShowPopupProgressForm, FromSelection);
        }
    }
}
