using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a MeshSubtractCommand in the window: the meshes (Points: the target
    /// first, then the cutters), whether the target is kept (KeepTargetBody) and whether the
    /// cutters are kept.
    /// </summary>
    public class MeshSubtractCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private MeshSubtractCommand command;

        public MeshSubtractCommandInitializer(IInteractionWindow window, ICollection<ISelectionPoint> points, bool keepOriginal, bool keepCutter,
            bool trackEvals, ICommandInfo info = null)
            : base(trackEvals, info)
        {
            Argument.IsNotNull("window", window);
            this.window = window;
            Points = points == null ? new List<ISelectionPoint>() : points.ToList();
            KeepTargetBody = keepOriginal;
            KeepCutter = keepCutter;
        }

        /// <summary>The target and the cutters, as picked.</summary>
        public ICollection<ISelectionPoint> Points { get; private set; }

        /// <summary>Whether the target is kept beside the result.</summary>
        public bool KeepTargetBody { get; private set; }

        /// <summary>Whether the cutters are kept.</summary>
        public bool KeepCutter { get; private set; }

        /// <summary>The result mesh, once the command has run; null before or when nothing was subtracted.</summary>
        public IMesh ResultMesh
        {
            get { return command == null ? null : command.ResultMesh; }
        }

        public override ICommand GetCommand()
        {
            command = new MeshSubtractCommand(window, Points, KeepTargetBody, KeepCutter);
            return command;
        }
    }
}
