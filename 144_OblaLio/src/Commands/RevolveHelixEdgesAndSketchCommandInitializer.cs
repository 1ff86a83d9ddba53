using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a RevolveHelixEdgesAndSketchCommand in the active window: the edges and
    /// sketch curves, the axis line, the helix (height, pitch, taper angle, handedness, both sides)
    /// and the extrude type. The angle and symmetric the scripts pass (pi, false) are kept with it;
    /// the helix's own values shape the sweep.
    /// </summary>
    public class RevolveHelixEdgesAndSketchCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly IRootContext context;

        public double height;
        public double pitch;
        public double taperAngle;
        public bool rightHanded;
        public bool bothSide;

        public RevolveHelixEdgesAndSketchCommandInitializer(IInteractionWindow window, IRootContext context, ICollection<IEvaluation> edges,
            ICollection<IEvaluation> curves, ILine axis, double angle, bool symmetric, double height, double pitch, double taperAngle, bool rightHanded,
            bool bothSides, PullResults results, ExtrudeType extrudeType, ICommandInfo info = null)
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
            this.height = height;
            this.pitch = pitch;
            this.taperAngle = taperAngle;
            this.rightHanded = rightHanded;
            bothSide = bothSides;
            Results = results;
            ExtrueType = extrudeType;
            Name = "Revolve Helix Edges";
        }

        public ICollection<IEvaluation> InputEdges { get; private set; }

        public ICollection<IEvaluation> SketchCurves { get; private set; }

        public ILine RevolveAxisLine { get; private set; }

        /// <summary>The angle the script passed.</summary>
        public double SpinAngle { get; private set; }

        public bool Symmetric { get; private set; }

        public PullResults Results { get; private set; }

        public ExtrudeType ExtrueType { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow ?? window;
            IRootContext rootContext = activeWindow != null ? activeWindow.RootContext : context;
            return new RevolveHelixEdgesAndSketchCommand(rootContext, InputEdges.OfType<INominalEdge>().ToList(), SketchCurves.OfType<ISketchCurve>().ToList(),
                RevolveAxisLine, height, pitch, taperAngle, rightHanded, bothSide, Results, ExtrueType);
        }
    }
}
