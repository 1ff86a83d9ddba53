using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a DeleteEmptyLayersCommand in the active window.
    /// </summary>
    public class DeleteEmptyLayersCommandInitializer : EvalTrackerCommandInitializer
    {
        public DeleteEmptyLayersCommandInitializer(ICommandInfo info = null)
            : base(false, info)
        {

        }

        public override ICommand GetCommand()
        {
            return new DeleteEmptyLayersCommand(InteractionWindow.ActiveWindow);
        }
    }
}
