using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an IcepakShowIcepakBodiesCommand in the active window.
    /// </summary>
    public class IcepakShowIcepakBodiesCommandInitializer : EvalTrackerCommandInitializer
    {
        public IcepakShowIcepakBodiesCommandInitializer(ICommandInfo info = null)
            : base(true, info)
        {
        }

        public override ICommand GetCommand()
        {
            return new IcepakShowIcepakBodiesCommand(InteractionWindow.ActiveWindow);
        }
    }
}
