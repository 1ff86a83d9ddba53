using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a CreateFilletVentCommand: the picked edge, the point on it, the round
    /// face and the vent width.
    /// </summary>
    public class CreateFilletVentCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public CreateFilletVentCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> edges, Point3D point, ICollection<IEvaluation> filletFaces,
            double width, bool trackEvals, ICommandInfo info)
            : base(trackEvals, info)
        {
            this.window = window;
            NomEdges = edges == null ? new List<INominalEdge>() : edges.OfType<INominalEdge>().ToList();
            Point = point;
            FilletFaces = filletFaces;
            InputWidthValue = width;
        }

        /// <summary>The edge the vent is placed at.</summary>
        public ICollection<INominalEdge> NomEdges { get; private set; }

        /// <summary>Where along the edge the vent is.</summary>
        public Point3D Point { get; private set; }

        /// <summary>The round the vent is cut into.</summary>
        public ICollection<IEvaluation> FilletFaces { get; private set; }

        /// <summary>The vent width.</summary>
        public double InputWidthValue { get; private set; }

        public override ICommand GetCommand()
        {
            return new CreateFilletVentCommand(window ?? InteractionWindow.ActiveWindow, NomEdges.Cast<IEvaluation>().ToList(), Point, FilletFaces ?? new List<IEvaluation>(), InputWidthValue);
        }
    }
}
