using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ShowAllCommand in the active window.
    /// </summary>
    public class ShowAllCommandInitializer : EvalTrackerCommandInitializer
    {
        public ShowAllCommandInitializer(ICommandInfo info = null)
            : base(false, info)
        {
        }

        public override ICommand GetCommand()
        {
            return new ShowAllCommand(InteractionWindow.ActiveWindow);
        }
    }
}
