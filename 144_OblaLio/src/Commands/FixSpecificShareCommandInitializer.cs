using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the sharing of specific areas: the objects picked, the points that
    /// locate the areas on them, the tolerance and whether instances are preserved. The commands
    /// set (<see cref="SetCommand"/>) run as one; without them the first two picked faces are
    /// forced to share their topology within the tolerance (nothing changes with fewer).
    /// </summary>
    public class FixSpecificShareCommandInitializer : EvalTrackerCommandInitializer
    {
        private List<ICommand> commands = new List<ICommand>();

        public FixSpecificShareCommandInitializer(ICollection<IEvaluation> evals, ICollection<Point3D> locationPoints, double tolerance,
            bool preserveInstances, ICommandInfo info = null)
            : base(true, info)
        {
            Evals = evals ?? new List<IEvaluation>();
            LocationPoints = locationPoints ?? new List<Point3D>();
            Tolerance = tolerance;
            PreserveInstances = preserveInstances;
        }

        /// <summary>Sets the commands run.</summary>
        public void SetCommand(IEnumerable<ICommand> shareCommands)
        {
            commands = shareCommands == null ? new List<ICommand>() : shareCommands.Where(c => c != null).ToList();
        }

        /// <summary>The objects shared, as picked.</summary>
        public ICollection<IEvaluation> Evals { get; private set; }

        /// <summary>The points that locate the shared areas on the objects.</summary>
        public ICollection<Point3D> LocationPoints { get; private set; }

        public double Tolerance { get; private set; }

        public bool PreserveInstances { get; private set; }

        /// <summary>The picked objects and location points, as one script object.</summary>
        public ShareAreaSelectionInfo ShareAreaSelections
        {
            get { return new ShareAreaSelectionInfo(Evals, LocationPoints); }
        }

        public override ICommand GetCommand()
        {
            if (commands.Count > 0)
                return new CommandArrayCommand(commands, "Share Topology");
            List<INominalFace> faces = Evals.OfType<INominalFace>().ToList();
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (faces.Count > 1)
                return new ForceShareTopologyCommand(window, faces[0], faces[1], Tolerance);
            return new CommandArrayCommand(new List<ICommand>(), "Share Topology");
        }
    }
}
