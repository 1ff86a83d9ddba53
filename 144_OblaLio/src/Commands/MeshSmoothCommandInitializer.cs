using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a MeshSmoothCommand in the window: the meshes or mesh points smoothed,
    /// the smooth type and the angle tolerance; the selection of the window when recorded is kept
    /// for the script generators.
    /// </summary>
    public class MeshSmoothCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IMesh> meshes;
        private readonly ICollection<IMeshPoint> meshPoints;
        private MeshSmoothCommand command;

        public MeshSmoothCommandInitializer(IInteractionWindow window, ICollection<IMesh> meshes, MeshSmoothCommand.SmoothType smoothType, double angleTolerance,
            bool trackEvals, ICommandInfo info = null)
            : this(window, meshes, null, smoothType, angleTolerance, trackEvals, info)
        {
        }

        public MeshSmoothCommandInitializer(IInteractionWindow window, ICollection<IMeshPoint> meshPoints, MeshSmoothCommand.SmoothType smoothType, double angleTolerance,
            bool trackEvals, ICommandInfo info = null)
            : this(window, null, meshPoints, smoothType, angleTolerance, trackEvals, info)
        {
        }

        private MeshSmoothCommandInitializer(IInteractionWindow window, ICollection<IMesh> meshes, ICollection<IMeshPoint> meshPoints,
            MeshSmoothCommand.SmoothType smoothType, double angleTolerance, bool trackEvals, ICommandInfo info)
            : base(trackEvals, info)
        {
            Argument.IsNotNull("window", window);
            this.window = window;
            this.meshes = meshes;
            this.meshPoints = meshPoints;
            SmoothType = smoothType;
            AngleTolerance = angleTolerance;
            PrimeSelectionPoints = window.GetActiveContext<IInteractionContext>().SelectionPoints.ToList();
        }

        /// <summary>The selection of the window when the smooth was recorded.</summary>
        public ICollection<SelectionPoint> PrimeSelectionPoints { get; private set; }

        public MeshSmoothCommand.SmoothType SmoothType { get; private set; }

        /// <summary>The angle (radians) above which an edge is sharp and kept.</summary>
        public double AngleTolerance { get; private set; }

        /// <summary>The meshes made in place of the meshes smoothed; null until the command has run.</summary>
        public ICollection<IMesh> CreatedMeshes
        {
            get { return command == null ? null : command.ResultMeshCollection; }
        }

        /// <summary>The mesh points given again on the smoothed meshes; null until the command has run.</summary>
        public ICollection<IMeshPoint> CreatedMeshePoints
        {
            get { return command == null ? null : command.ResultMeshPointCollection; }
        }

        public override ICommand GetCommand()
        {
            command = meshPoints != null
                ? new MeshSmoothCommand(window, meshPoints, SmoothType, AngleTolerance)
                : new MeshSmoothCommand(window, meshes ?? new List<IMesh>(), SmoothType, AngleTolerance);
            return command;
        }
    }
}
