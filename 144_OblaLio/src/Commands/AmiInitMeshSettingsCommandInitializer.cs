using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an AmiInitMeshSettingsCommand: the physics preference the settings are
    /// initialized for.
    /// </summary>
    public class AmiInitMeshSettingsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public AmiInitMeshSettingsCommandInitializer(IInteractionWindow window, PhysicsType type, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            Type = type;
        }

        /// <summary>The physics preference.</summary>
        public PhysicsType Type { get; private set; }

        public override ICommand GetCommand()
        {
            return new AmiInitMeshSettingsCommand(window ?? InteractionWindow.ActiveWindow, Type);
        }
    }
}
