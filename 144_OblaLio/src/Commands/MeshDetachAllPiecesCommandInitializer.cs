using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a MeshDetachAllPiecesCommand in the window. stopOnError makes a mesh
    /// that can't be parted fail the command.
    /// </summary>
    public class MeshDetachAllPiecesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly bool stopOnError;

        public MeshDetachAllPiecesCommandInitializer(IInteractionWindow window, bool stopOnError = false, ICommandInfo info = null)
            : base(info != null, info)
        {
            Argument.IsNotNull("window", window);
            this.window = window;
            this.stopOnError = stopOnError;
        }

        public override ICommand GetCommand()
        {
            return new MeshDetachAllPiecesCommand(window) { StopOnError = stopOnError };
        }
    }
}
