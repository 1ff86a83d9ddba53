using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a FixSplitEdgesCommand on given edges and split points: the selection,
    /// as picked, and the length and angle limits (null where a limit is not used).
    /// </summary>
    public class FixSplitEdgesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixSplitEdgesCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> selPoints, double? maxLength, double? minAngle, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            SelPoints = selPoints;
            MaxLength = maxLength;
            MinAngle = minAngle;
        }

        /// <summary>The split edges and split points to fix, as picked.</summary>
        public ICollection<SelectionPoint> SelPoints { get; private set; }

        /// <summary>The largest length of a piece of a split edge, or null.</summary>
        public double? MaxLength { get; private set; }

        /// <summary>The smallest angle at a split point, or null.</summary>
        public double? MinAngle { get; private set; }

        public override ICommand GetCommand()
        {
            return new FixSplitEdgesCommand(window ?? InteractionWindow.ActiveWindow, null, SelPoints ?? new List<SelectionPoint>(), MaxLength, MinAngle);
        }
    }
}
