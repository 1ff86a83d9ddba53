using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a MeshDetachPiecesCommand in the window: the mesh whose pieces are detached (Mesh, as
    /// picked) and whether the pieces are parted manifold. stopOnError makes a failed detach fail
    /// the command.
    /// </summary>
    public class MeshDetachPiecesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly bool stopOnError;

        public MeshDetachPiecesCommandInitializer(IInteractionWindow window, ISelectionPoint mesh, bool manifold, bool stopOnError = false, ICommandInfo info = null)
            : base(info != null, info)
        {
            Argument.IsNotNull("window", window);
            this.window = window;
            this.stopOnError = stopOnError;
            Mesh = mesh;
            Manifold = manifold;
        }

        /// <summary>The pick the pieces are detached from.</summary>
        public ISelectionPoint Mesh { get; private set; }

        /// <summary>Whether pieces touching at a vertex or an over-connected edge are parted.</summary>
        public bool Manifold { get; private set; }

        public override ICommand GetCommand()
        {
            return new MeshDetachPiecesCommand(window, Mesh, Manifold) { StopOnError = stopOnError };
        }
    }
}
