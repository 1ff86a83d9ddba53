using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a RevolveEdgesAndSketchCommand in the active window: the edges and sketch
    /// curves, the axis line, the angle, symmetric and the extrude type.
    /// </summary>
    public class RevolveEdgesAndSketchCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly IRootContext context;

        public RevolveEdgesAndSketchCommandInitializer(IInteractionWindow window, IRootContext context, ICollection<IEvaluation> edges, ICollection<IEvaluation> curves,
            ILine axis, double angle, bool symmetric, PullResults results, ExtrudeType extrudeType, ICommandInfo info = null)
            : base(true, info)
        {
            Argument.IsNotNull("axis", axis);
            this.window = window;
            this.context = context;
            InputEdges = edges == null ? new List<IEvaluation>() : edges.ToList();
            SketchCurves = curves == null ? new List<IEvaluation>() : curves.ToList();
            RevolveAxisLine = axis;
            SpinAngle = angle;
            Symmetric = symmetric;
            Results = results;
            ExtrueType = extrudeType;
            Name = "Revolve Edges";
        }

        public ICollection<IEvaluation> InputEdges { get; private set; }

        public ICollection<IEvaluation> SketchCurves { get; private set; }

        public ILine RevolveAxisLine { get; private set; }

        /// <summary>The angle revolved.</summary>
        public double SpinAngle { get; private set; }

        public bool Symmetric { get; private set; }

        public PullResults Results { get; private set; }

        /// <summary>The extrude type (spelled as the script generators read it).</summary>
        public ExtrudeType ExtrueType { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow ?? window;
            IRootContext rootContext = activeWindow != null ? activeWindow.RootContext : context;
            return new RevolveEdgesAndSketchCommand(rootContext, InputEdges.OfType<INominalEdge>().ToList(), SketchCurves.OfType<ISketchCurve>().ToList(),
                RevolveAxisLine, SpinAngle, Symmetric, Results, ExtrueType);
        }
    }
}
