using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a MeshSplitCommand in the window: the meshes (Evals: the target first,
    /// then the cutters) and whether the cuts are capped.
    /// </summary>
    public class MeshSplitCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private MeshSplitCommand command;

        public MeshSplitCommandInitializer(IInteractionWindow window, ICollection<ISelectionPoint> evals, bool cap, bool trackEvals, ICommandInfo info = null)
            : base(trackEvals, info)
        {
            Argument.IsNotNull("window", window);
            this.window = window;
            Evals = evals == null ? new List<ISelectionPoint>() : evals.ToList();
            Cap = cap;
        }

        /// <summary>The target and the cutters, as picked.</summary>
        public ICollection<ISelectionPoint> Evals { get; private set; }

        /// <summary>Whether the cuts are capped.</summary>
        public bool Cap { get; private set; }

        /// <summary>The pieces of the target, once the command has run; null before or when nothing was split.</summary>
        public ICollection<IMesh> ResultMesh
        {
            get { return command == null ? null : command.ResultMesh; }
        }

        public override ICommand GetCommand()
        {
            command = new MeshSplitCommand(window, Evals, Cap);
            return command;
        }
    }
}
