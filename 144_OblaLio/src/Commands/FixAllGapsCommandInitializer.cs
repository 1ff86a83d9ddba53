using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a find-and-fix of gaps over the active window's part: the selection
    /// points of the excluded problem areas and the angle and distance limits. Each gap found in
    /// the bodies of the part, less the excluded ones, gets its fix when the command is made.
    /// </summary>
    public class FixAllGapsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixAllGapsCommandInitializer(IInteractionWindow window, ICollection<ICollection<SelectionPoint>> excludedAreas, FixGapsOptions options, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            ExcludedAreas = excludedAreas ?? new List<ICollection<SelectionPoint>>();
            Options = options ?? FixGapsOptions.Default;
        }

        /// <summary>The selection points of each excluded problem area.</summary>
        public ICollection<ICollection<SelectionPoint>> ExcludedAreas { get; private set; }

        /// <summary>The angle and distance limits.</summary>
        public FixGapsOptions Options { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = window ?? InteractionWindow.ActiveWindow;
            var excluded = new HashSet<IEvaluation>(ExcludedAreas.SelectMany(a => SelectionPoint.Evaluations(a)));
            var commands = new List<IFixCommand>();
            foreach (INominalBody body in CurrentPartHelper.GetRootPart(activeWindow).Bodies)
            {
                foreach (ICollection<INominalEdge> gap in FindFixHelper.FindGaps(body, Options.Angle, Options.Distance, new FindInterruptor(null)))
                {
                    if (!gap.Any(e => excluded.Contains(e)))
                        commands.Add(new FixGapsCommand(activeWindow, SelectionPoint.CreateCollection(gap.Cast<IEvaluation>()), Options));
                }
            }
            return new FixGapsCommandWrapper(commands, false, ExcludedAreas);
        }
    }
}
