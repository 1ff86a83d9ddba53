using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a HideFaceCommand in the active window: the faces hidden, as picked.
    /// </summary>
    public class HideFaceCommandInitializer : EvalTrackerCommandInitializer
    {
        public HideFaceCommandInitializer(ICollection<SelectionPoint> selectionPoints, ICommandInfo info = null)
            : base(false, info)
        {
            SelectionPoints = selectionPoints ?? new List<SelectionPoint>();
        }

        /// <summary>The faces hidden, as picked.</summary>
        public ICollection<SelectionPoint> SelectionPoints { get; private set; }

        public override ICommand GetCommand()
        {
            return new HideFaceCommand(InteractionWindow.ActiveWindow, SelectionPoints);
        }
    }
}
