using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a MeshMergeCommand in the window: the meshes merged (Points), whether
    /// the originals are kept (KeepTargetBody) and the unite tolerance.
    /// </summary>
    public class MeshMergeCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private MeshMergeCommand command;

        public MeshMergeCommandInitializer(IInteractionWindow window, ICollection<ISelectionPoint> points, bool keepOriginal, double uniteTolerance = 0.0,
            bool trackEvals = false, ICommandInfo info = null)
            : base(trackEvals, info)
        {
            Argument.IsNotNull("window", window);
            this.window = window;
            Points = points == null ? new List<ISelectionPoint>() : points.ToList();
            KeepTargetBody = keepOriginal;
            UniteTolerance = uniteTolerance;
        }

        /// <summary>The meshes merged, as picked.</summary>
        public ICollection<ISelectionPoint> Points { get; private set; }

        /// <summary>Whether the original meshes are kept beside the merged one.</summary>
        public bool KeepTargetBody { get; private set; }

        public double UniteTolerance { get; private set; }

        /// <summary>The merged mesh, once the command has run; null before or when nothing was merged.</summary>
        public IMesh ResultMesh
        {
            get { return command == null ? null : command.ResultMesh; }
        }

        public override ICommand GetCommand()
        {
            command = new MeshMergeCommand(window, Points, KeepTargetBody, UniteTolerance);
            return command;
        }
    }
}
