using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a MeshStitchCommand in the window on the meshes picked (Evals).
    /// </summary>
    public class MeshStitchCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private MeshStitchCommand command;

        public MeshStitchCommandInitializer(IInteractionWindow window, ICollection<ISelectionPoint> evals, bool trackEvals, ICommandInfo info = null)
            : base(trackEvals, info)
        {
            Argument.IsNotNull("window", window);
            this.window = window;
            Evals = evals == null ? new List<ISelectionPoint>() : evals.ToList();
        }

        /// <summary>The meshes joined, as picked.</summary>
        public ICollection<ISelectionPoint> Evals { get; private set; }

        /// <summary>The joined mesh, once the command has run; null before or when nothing was joined.</summary>
        public IMesh ResultMesh
        {
            get { return command == null ? null : command.ResultMesh; }
        }

        public override ICommand GetCommand()
        {
            command = new MeshStitchCommand(window, Evals);
            return command;
        }
    }
}
