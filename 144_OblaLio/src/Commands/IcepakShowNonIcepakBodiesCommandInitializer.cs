using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an IcepakShowNonIcepakBodiesCommand in the active window.
    /// </summary>
    public class IcepakShowNonIcepakBodiesCommandInitializer : EvalTrackerCommandInitializer
    {
        public IcepakShowNonIcepakBodiesCommandInitializer(ICommandInfo info = null)
            : base(true, info)
        {
        }

        public override ICommand GetCommand()
        {
            return new IcepakShowNonIcepakBodiesCommand(InteractionWindow.ActiveWindow);
        }
    }
}
