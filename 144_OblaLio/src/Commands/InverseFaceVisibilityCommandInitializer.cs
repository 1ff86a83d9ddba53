using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an InvertFaceVisibilityCommand in the active window (the scripts' InverseFaceVisibility): the faces picked, whose bodies' face visibility is inverted.
    /// </summary>
    public class InverseFaceVisibilityCommandInitializer : EvalTrackerCommandInitializer
    {
        public InverseFaceVisibilityCommandInitializer(ICollection<SelectionPoint> selectionPoints, ICommandInfo info = null)
            : base(false, info)
        {
            SelectionPoints = selectionPoints ?? new List<SelectionPoint>();
        }

        /// <summary>The faces the command was given, as picked.</summary>
        public ICollection<SelectionPoint> SelectionPoints { get; private set; }

        public override ICommand GetCommand()
        {
            return new InvertFaceVisibilityCommand(InteractionWindow.ActiveWindow, SelectionPoints);
        }
    }
}
