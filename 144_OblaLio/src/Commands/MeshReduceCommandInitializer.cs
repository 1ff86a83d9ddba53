using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a MeshReduceCommand in the window: the meshes and mesh points reduced,
    /// the part of the facets left (FacePercentage) and the largest error; the selection of the
    /// window when recorded is kept for the script generators.
    /// </summary>
    public class MeshReduceCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> evaluations;
        private MeshReduceCommand command;

        public MeshReduceCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> evaluations, double facePercentage, double maxError,
            bool trackEvals, ICommandInfo info = null)
            : base(trackEvals, info)
        {
            Argument.IsNotNull("window", window);
            this.window = window;
            this.evaluations = evaluations == null ? new List<IEvaluation>() : evaluations.ToList();
            FacePercentage = facePercentage;
            MaxError = maxError;
            PrimeSelectionPoints = window.GetActiveContext<IInteractionContext>().SelectionPoints.ToList();
        }

        /// <summary>The selection of the window when the reduce was recorded.</summary>
        public ICollection<SelectionPoint> PrimeSelectionPoints { get; private set; }

        /// <summary>The part (0 to 1) of the facets left.</summary>
        public double FacePercentage { get; private set; }

        public double MaxError { get; private set; }

        /// <summary>The meshes made in place of the meshes reduced; null until the command has run.</summary>
        public ICollection<IMesh> CreatedMeshes
        {
            get { return command == null ? null : command.ResultMeshCollection; }
        }

        /// <summary>The mesh points given again on the reduced meshes; null until the command has run.</summary>
        public ICollection<IMeshPoint> CreatedMeshePoints
        {
            get { return command == null ? null : command.ResultMeshPointCollection; }
        }

        public override ICommand GetCommand()
        {
            command = new MeshReduceCommand(window, evaluations, FacePercentage, MaxError);
            return command;
        }
    }
}
