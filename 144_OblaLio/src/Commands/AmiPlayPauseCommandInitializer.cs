using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an AmiPlayPauseCommand: whether the mesh updates automatically.
    /// </summary>
    public class AmiPlayPauseCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public AmiPlayPauseCommandInitializer(IInteractionWindow window, bool update, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            Update = update;
        }

        /// <summary>Whether the mesh updates automatically.</summary>
        public bool Update { get; private set; }

        public override ICommand GetCommand()
        {
            return new AmiPlayPauseCommand(window ?? InteractionWindow.ActiveWindow, Update);
        }
    }
}
