using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an ExtractBeamFromSolidCommand in the active window: the picks and
    /// the bodies among them.
    /// </summary>
    public class ExtractBeamFromSolidCommandInitializer : EvalTrackerCommandInitializer
    {
        public ExtractBeamFromSolidCommandInitializer(ICollection<SelectionPoint> points, ICommandInfo info = null)
            : base(true, info)
        {
            Points = points ?? new List<SelectionPoint>();
            BodyItems = Points.Select(point => point.Target).OfType<INominalBody>().ToList();
        }

        /// <summary>The picks, as given.</summary>
        public ICollection<SelectionPoint> Points { get; private set; }

        /// <summary>The bodies the picks name.</summary>
        public ICollection<INominalBody> BodyItems { get; private set; }

        public override ICommand GetCommand()
        {
            return ExtractBeamFromSolidCommand.Create(InteractionWindow.ActiveWindow.RootContext, Points);
        }
    }
}
