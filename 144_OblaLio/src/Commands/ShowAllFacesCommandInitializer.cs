using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ShowAllFacesCommand in the active window: the faces whose bodies' hidden faces are shown, as picked.
    /// </summary>
    public class ShowAllFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        public ShowAllFacesCommandInitializer(ICollection<SelectionPoint> selectionPoints, ICommandInfo info = null)
            : base(false, info)
        {
            SelectionPoints = selectionPoints ?? new List<SelectionPoint>();
        }

        /// <summary>The faces the command was given, as picked.</summary>
        public ICollection<SelectionPoint> SelectionPoints { get; private set; }

        public override ICommand GetCommand()
        {
            return new ShowAllFacesCommand(InteractionWindow.ActiveWindow, SelectionPoints);
        }
    }
}
