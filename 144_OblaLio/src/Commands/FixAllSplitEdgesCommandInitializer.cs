using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a find-and-fix of split edges: the fixes run together, the selection
    /// points of the excluded problem areas and the length and angle limits the split edges were
    /// found with (null where a limit is not used).
    /// </summary>
    public class FixAllSplitEdgesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly List<IFixCommand> commands;

        public FixAllSplitEdgesCommandInitializer(IEnumerable<IFixCommand> commands, ICollection<ICollection<SelectionPoint>> excludedAreas, double? maxEdgeLength,
            double? minOpenAngle, bool showPopupProgressForm, ICommandInfo info = null)
            : base(true, info)
        {
            this.commands = commands == null ? new List<IFixCommand>() : commands.Where(c => c != null).ToList();
            ExcludedAreas = excludedAreas ?? new List<ICollection<SelectionPoint>>();
            MaxEdgeLength = maxEdgeLength;
            MinOpenAngle = minOpenAngle;
            ShowPopupProgressForm = showPopupProgressForm;
        }

        /// <summary>The selection points of each excluded problem area.</summary>
        public ICollection<ICollection<SelectionPoint>> ExcludedAreas { get; private set; }

        /// <summary>The largest length of a piece of a split edge, or null.</summary>
        public double? MaxEdgeLength { get; private set; }

        /// <summary>The smallest angle at a split point, or null.</summary>
        public double? MinOpenAngle { get; private set; }

        /// <summary>Whether the fixes show the progress form while they run.</summary>
        public bool ShowPopupProgressForm { get; private set; }

        public override ICommand GetCommand()
        {
            return new FixSplitEdgesCommandWrapper(commands, ShowPopupProgressForm, ExcludedAreas);
        }
    }
}
