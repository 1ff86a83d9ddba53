using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a pull of edges and sketch curves up to a target (an
    /// ExtrudeEdgesUpToBodyCommand) in the active window: the direction, extrude type, the edges,
    /// curves and edge points (split vertices) picked, and the target as picked.
    /// </summary>
    public class ExtrudeEdgesUpToBodyCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;

        public ExtrudeEdgesUpToBodyCommandInitializer(IRootContext context, Direction direction, ExtrudeType extrudeType, ICollection<SelectionPoint> edges,
            ICollection<SelectionPoint> curves, ICollection<SelectionPoint> edgePoints, ICollection<SelectionPoint> upToPoints, ICommandInfo info = null)
            : base(true, info)
        {
            this.context = context;
            ExtrudeDirection = direction;
            ExtrudeOpType = extrudeType;
            InputEdges = edges == null ? new List<SelectionPoint>() : edges.ToList();
            SketchCurves = curves == null ? new List<SelectionPoint>() : curves.ToList();
            SplitVertices = edgePoints == null ? new List<SelectionPoint>() : edgePoints.ToList();
            SecondarySelectedObjects = upToPoints == null ? new List<SelectionPoint>() : upToPoints.ToList();
            Name = "Extrude Edges Up To";
        }

        public Direction ExtrudeDirection { get; private set; }

        public ExtrudeType ExtrudeOpType { get; private set; }

        /// <summary>The edges pulled, as picked.</summary>
        public ICollection<SelectionPoint> InputEdges { get; private set; }

        /// <summary>The sketch curves pulled, as picked.</summary>
        public ICollection<SelectionPoint> SketchCurves { get; private set; }

        /// <summary>The edge points picked with the edges (the vertices that split the strips).</summary>
        public ICollection<SelectionPoint> SplitVertices { get; private set; }

        /// <summary>The target, as picked.</summary>
        public ICollection<SelectionPoint> SecondarySelectedObjects { get; private set; }

        public override ICommand GetCommand()
        {
            IRootContext rootContext = InteractionWindow.ActiveWindow != null ? InteractionWindow.ActiveWindow.RootContext : context;
            return new ExtrudeEdgesUpToBodyCommand(rootContext, ExtrudeDirection, ExtrudeOpType,
                InputEdges.Select(p => p.Target).OfType<INominalEdge>().ToList(),
                SketchCurves.Select(p => p.Target).OfType<ISketchCurve>().ToList(),
                SplitVertices.Select(p => p.Target).OfType<IEdgePoint>().ToList(),
                SecondarySelectedObjects, new PullResults());
        }
    }
}
