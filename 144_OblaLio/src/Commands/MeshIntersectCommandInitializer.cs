using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a MeshIntersectCommand in the window: the meshes (Points) and whether
    /// the originals are kept (KeepTargetBody).
    /// </summary>
    public class MeshIntersectCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private MeshIntersectCommand command;

        public MeshIntersectCommandInitializer(IInteractionWindow window, ICollection<ISelectionPoint> points, bool keepOriginal,
            bool trackEvals = false, ICommandInfo info = null)
            : base(trackEvals, info)
        {
            Argument.IsNotNull("window", window);
            this.window = window;
            Points = points == null ? new List<ISelectionPoint>() : points.ToList();
            KeepTargetBody = keepOriginal;
        }

        /// <summary>The meshes intersected, as picked.</summary>
        public ICollection<ISelectionPoint> Points { get; private set; }

        /// <summary>Whether the original meshes are kept beside the result.</summary>
        public bool KeepTargetBody { get; private set; }

        /// <summary>The intersection, once the command has run; null before or when nothing was intersected.</summary>
        public IMesh ResultMesh
        {
            get { return command == null ? null : command.ResultMesh; }
        }

        public override ICommand GetCommand()
        {
            command = new MeshIntersectCommand(window, Points, KeepTargetBody);
            return command;
        }
    }
}
