using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a HideOtherFacesCommand in the active window: the faces kept visible, as picked.
    /// </summary>
    public class HideOtherFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        public HideOtherFacesCommandInitializer(ICollection<SelectionPoint> selectionPoints, ICommandInfo info = null)
            : base(false, info)
        {
            SelectionPoints = selectionPoints ?? new List<SelectionPoint>();
        }

        /// <summary>The faces the command was given, as picked.</summary>
        public ICollection<SelectionPoint> SelectionPoints { get; private set; }

        public override ICommand GetCommand()
        {
            return new HideOtherFacesCommand(InteractionWindow.ActiveWindow, SelectionPoints);
        }
    }
}
