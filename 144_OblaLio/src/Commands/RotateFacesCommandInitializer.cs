using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a RotateFacesCommand in the active window: the faces revolved and the
    /// faces turned in place (each with one flag a face, true where the face lies on the axis), the
    /// split edges, the axis line, the direction the handle was dragged, the angle and the geometry
    /// options. No extrude type is recorded: the revolve adds or cuts as the faces go.
    /// </summary>
    public class RotateFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly IRootContext context;

        public ICollection<IEvaluation> nomFaces1;
        public ICollection<IEvaluation> nomFaces2;
        public IList<bool> flags1;
        public IList<bool> flags2;
        public ICollection<IEvaluation> splitEdges;
        public ILine revolveAxisLine;
        public Direction direction;
        public double angle;
        public PullResults results;

        public RotateFacesCommandInitializer(IInteractionWindow window, IRootContext context, ICollection<IEvaluation> faces1, ICollection<IEvaluation> faces2,
            IList<bool> flags1, IList<bool> flags2, ICollection<IEvaluation> splitEdges, ILine axis, Direction direction, double angle,
            GeometryCommandOptions options, PullResults results, ICommandInfo info = null, bool trackEvals = true)
            : base(trackEvals, info)
        {
            Argument.IsNotNull("axis", axis);
            this.window = window;
            this.context = context;
            nomFaces1 = faces1 == null ? new List<IEvaluation>() : faces1.ToList();
            nomFaces2 = faces2 == null ? new List<IEvaluation>() : faces2.ToList();
            this.flags1 = flags1;
            this.flags2 = flags2;
            this.splitEdges = splitEdges == null ? new List<IEvaluation>() : splitEdges.ToList();
            revolveAxisLine = axis;
            this.direction = direction;
            this.angle = angle;
            CommandOptions = options;
            this.results = results;
            Name = "Rotate Faces";
        }

        public GeometryCommandOptions CommandOptions { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow ?? window;
            IRootContext rootContext = activeWindow != null ? activeWindow.RootContext : context;
            return new RotateFacesCommand(rootContext, nomFaces1.OfType<INominalFace>().ToList(), nomFaces2.OfType<INominalFace>().ToList(),
                flags1, flags2, splitEdges.OfType<INominalEdge>().ToList(), revolveAxisLine, direction, angle, ExtrudeType.None, CommandOptions, results);
        }
    }
}
