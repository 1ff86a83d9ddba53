using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a NewLayerCommand in the active window: a new layer, with the window's
    /// selection moved onto it.
    /// </summary>
    public class NewLayerCommandInitializer : EvalTrackerCommandInitializer
    {
        public NewLayerCommandInitializer(ICommandInfo info = null)
            : base(info != null, info)
        {
        }

        public override ICommand GetCommand()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            return new NewLayerCommand(window, new List<IEvaluation>(window.RootContext.Selection));
        }
    }
}
