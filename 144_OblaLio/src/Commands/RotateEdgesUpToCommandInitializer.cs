using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a RotateEdgesUpToCommand in the active window: a revolve of edges and
    /// sketch curves (recorded as RevolveEdgesAndSketchCommandInitializer records one, with no angle
    /// and not symmetric) up to a target, kept as the evaluation and the point it was picked at.
    /// </summary>
    public class RotateEdgesUpToCommandInitializer : RevolveEdgesAndSketchCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly IRootContext context;

        public RotateEdgesUpToCommandInitializer(IInteractionWindow window, IRootContext context, ICollection<IEvaluation> edges, ICollection<IEvaluation> curves,
            SelectionPoint upTo, ILine axis, PullResults results, ExtrudeType extrudeType, ICommandInfo info = null)
            : base(window, context, edges, curves, axis, 0, false, results, extrudeType, info)
        {
            this.window = window;
            this.context = context;
            UpToEntity = upTo.Target;
            UpToEntityPoint = upTo.ApproximatePoint;
            Name = "Revolve Edges Up To";
        }

        /// <summary>The target.</summary>
        public IEvaluation UpToEntity { get; private set; }

        /// <summary>Where the target was picked, or null.</summary>
        public Point3D? UpToEntityPoint { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow ?? window;
            IRootContext rootContext = activeWindow != null ? activeWindow.RootContext : context;
            return new RotateEdgesUpToCommand(rootContext, InputEdges.OfType<INominalEdge>().ToList(), SketchCurves.OfType<ISketchCurve>().ToList(),
                new SelectionPoint(UpToEntity, UpToEntityPoint, null), RevolveAxisLine, Results, ExtrueType);
        }
    }
}
