using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands.AdditiveManufacturing
{
    /// <summary>
    /// Records and replays a MeshFixSharpsCommand in the window: the mesh points mended, the
    /// options (vertices/edges, convex/concave, the two angles) and whether every sharp found is
    /// fixed (FixAll: SelectionPoints then the areas left out, none here) rather than the ones
    /// given (SelectionPoints then the one area of the mesh points).
    /// </summary>
    public class MeshFixSharpsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IMeshPoint> meshPoints;

        public MeshFixSharpsCommandInitializer(IInteractionWindow window, ICollection<IMeshPoint> meshPoints, MeshBodyHelper.FixSharpsFindVerticesEdgesOption geometryOption,
            MeshBodyHelper.FixSharpsFindConvexConcaveOption concavityOption, double maxAngle, double maxEdgeAngle, bool fixAll, bool trackEvals, ICommandInfo info = null)
            : base(trackEvals, info)
        {
            Argument.IsNotNull("window", window);
            this.window = window;
            this.meshPoints = meshPoints ?? new List<IMeshPoint>();
            GeometryOption = geometryOption;
            ConcavityOption = concavityOption;
            MaxAngle = maxAngle;
            MaxEdgeAngle = maxEdgeAngle;
            FixAll = fixAll;
            SelectionPoints = fixAll
                ? new List<ICollection<SelectionPoint>>()
                : new List<ICollection<SelectionPoint>> { SelectionPoint.CreateCollection(this.meshPoints.Cast<IEvaluation>()) };
        }

        /// <summary>Whether sharp vertices, edges or both are fixed.</summary>
        public MeshBodyHelper.FixSharpsFindVerticesEdgesOption GeometryOption { get; private set; }

        /// <summary>Whether convex, concave or both sharps are fixed.</summary>
        public MeshBodyHelper.FixSharpsFindConvexConcaveOption ConcavityOption { get; private set; }

        /// <summary>The largest angle around a sharp vertex (radians).</summary>
        public double MaxAngle { get; private set; }

        /// <summary>The largest angle at a sharp edge (radians).</summary>
        public double MaxEdgeAngle { get; private set; }

        /// <summary>Whether every sharp found is fixed.</summary>
        public bool FixAll { get; private set; }

        /// <summary>The problem areas as selection points, for the script generators.</summary>
        public ICollection<ICollection<SelectionPoint>> SelectionPoints { get; private set; }

        public override ICommand GetCommand()
        {
            return new MeshFixSharpsCommand(window, meshPoints, null, GeometryOption, ConcavityOption, MaxAngle, MaxEdgeAngle);
        }
    }
}
