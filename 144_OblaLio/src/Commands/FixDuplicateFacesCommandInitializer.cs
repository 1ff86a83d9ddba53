using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a FixDuplicateFacesCommand on given faces: the faces, as picked, and
    /// the largest gap between duplicates.
    /// </summary>
    public class FixDuplicateFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixDuplicateFacesCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> points, double maxGap, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Points = points ?? new List<SelectionPoint>();
            MaxGap = maxGap;
        }

        /// <summary>The duplicate faces, as picked.</summary>
        public ICollection<SelectionPoint> Points { get; private set; }

        /// <summary>The largest gap between duplicates.</summary>
        public double MaxGap { get; private set; }

        public override ICommand GetCommand()
        {
            return new FixDuplicateFacesCommand(window ?? InteractionWindow.ActiveWindow, Points, MaxGap);
        }
    }
}
