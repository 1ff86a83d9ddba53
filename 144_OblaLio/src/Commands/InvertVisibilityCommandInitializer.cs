using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an InvertVisibilityCommand in the active window.
    /// </summary>
    public class InvertVisibilityCommandInitializer : EvalTrackerCommandInitializer
    {
        public InvertVisibilityCommandInitializer(ICommandInfo info = null)
            : base(false, info)
        {
        }

        public override ICommand GetCommand()
        {
            return new InvertVisibilityCommand(InteractionWindow.ActiveWindow);
        }
    }
}
