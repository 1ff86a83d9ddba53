using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a MeshRemeshCommand in the window: the meshes and mesh points remeshed,
    /// the angle tolerance, largest error and edge length, the face count and whether the facets
    /// follow the curvature; the selection of the window when recorded is kept for the script
    /// generators.
    /// </summary>
    public class MeshRemeshCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> evaluations;
        private MeshRemeshCommand command;

        public MeshRemeshCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> evaluations, double angleTolerance, double maxError,
            double maxEdgeLength, double faceCount, bool curvatureDependent, bool trackEvals, ICommandInfo info = null)
            : base(trackEvals, info)
        {
            Argument.IsNotNull("window", window);
            this.window = window;
            this.evaluations = evaluations == null ? new List<IEvaluation>() : evaluations.ToList();
            AngleTolerance = angleTolerance;
            MaxError = maxError;
            MaxEdgeLength = maxEdgeLength;
            FaceCount = (int)faceCount;
            CurvatureDependent = curvatureDependent;
            PrimeSelectionPoints = window.GetActiveContext<IInteractionContext>().SelectionPoints.ToList();
        }

        /// <summary>The selection of the window when the remesh was recorded.</summary>
        public ICollection<SelectionPoint> PrimeSelectionPoints { get; private set; }

        public double AngleTolerance { get; private set; }

        public double MaxError { get; private set; }

        public double MaxEdgeLength { get; private set; }

        /// <summary>The face count asked for; -1: the mesh modeler's own.</summary>
        public int FaceCount { get; private set; }

        public bool CurvatureDependent { get; private set; }

        /// <summary>The meshes made in place of the meshes remeshed; null until the command has run.</summary>
        public ICollection<IMesh> CreatedMeshes
        {
            get { return command == null ? null : command.ResultMeshCollection; }
        }

        /// <summary>The mesh points given again on the remeshed meshes; null until the command has run.</summary>
        public ICollection<IMeshPoint> CreatedMeshePoints
        {
            get { return command == null ? null : command.ResultMeshPointCollection; }
        }

        public override ICommand GetCommand()
        {
            command = new MeshRemeshCommand(window, evaluations, AngleTolerance, MaxError, MaxEdgeLength, FaceCount, CurvatureDependent);
            return command;
        }
    }
}
