using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Pulls edges and sketch curves along a direction up to a target (a face, edge, body, datum
    /// plane or point), as the pull tool's up-to does: each edge and curve is swept from its mid point
    /// along the direction until it reaches the target (see ExtrudeUpToBodyCommand.TryGetDistance),
    /// as an ExtrudeEdgesCommand of that distance does. The edge points picked with the edges are the
    /// vertices that split the strips; the command keeps them for the record.
    /// </summary>
    public class ExtrudeEdgesUpToBodyCommand : ICommand
    {
        private readonly IRootContext context;
        private readonly Direction direction;
        private readonly ExtrudeType extrudeType;
        private readonly ICollection<INominalEdge> edges;
        private readonly ICollection<ISketchCurve> curves;
        private readonly ICollection<IEdgePoint> edgePoints;
        private readonly ICollection<SelectionPoint> upToPoints;
        private readonly PullResults pullResults;
        private bool aborted;

        public ExtrudeEdgesUpToBodyCommand(IRootContext context, Direction direction, ExtrudeType extrudeType, ICollection<INominalEdge> edges,
            ICollection<ISketchCurve> curves, ICollection<IEdgePoint> edgePoints, ICollection<SelectionPoint> upToPoints, PullResults pullResults)
        {
            this.context = context;
            this.direction = direction;
            this.extrudeType = extrudeType;
            this.edges = edges == null ? new List<INominalEdge>() : edges.ToList();
            this.curves = curves == null ? new List<ISketchCurve>() : curves.ToList();
            this.edgePoints = edgePoints == null ? new List<IEdgePoint>() : edgePoints.ToList();
            this.upToPoints = upToPoints == null ? new List<SelectionPoint>() : upToPoints.ToList();
            this.pullResults = pullResults ?? new PullResults();
        }

        /// <summary>The edge points that split the strips.</summary>
        public ICollection<IEdgePoint> EdgePoints
        {
            get { return edgePoints; }
        }

        /// <summary>The bodies the pull made or changed, once it has run.</summary>
        public PullResults Results
        {
            get { return pullResults; }
        }

        public string Name
        {
            get { return "Extrude Edges Up To"; }
        }

        public bool IsAborted
        {
            get { return aborted; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IEvaluation target = upToPoints.Select(p => p.Target).FirstOrDefault(t => t != null && !t.IsDeleted);
            if (target == null)
                throw CommandException.Create(Name);

            bool any = false;
            foreach (INominalEdge edge in edges.Where(e => !e.IsDeleted).ToList())
            {
                if (!edge.IsDeleted && Extrude(edge.ModelerEdge.MidPoint, target, new List<INominalEdge> { edge }, new List<ISketchCurve>()))
                    any = true;
            }
            foreach (ISketchCurve curve in curves.Where(c => !c.IsDeleted).ToList())
            {
                if (Extrude(curve.TrimmedCurve.MidPoint, target, new List<INominalEdge>(), new List<ISketchCurve> { curve }))
                    any = true;
            }
            if (!any)
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>Sweeps the edges and curves from the point up to the target; false when the target is not met.</summary>
        private bool Extrude(Point3D from, IEvaluation target, ICollection<INominalEdge> someEdges, ICollection<ISketchCurve> someCurves)
        {
            double distance;
            if (!ExtrudeUpToBodyCommand.TryGetDistance(from, direction, target, out distance) || Accuracy.LengthIsZero(distance))
                return false;
            var command = new ExtrudeEdgesCommand(context, from, direction, someEdges, someCurves, distance, pullResults, false, false, false, extrudeType);
            command.Apply();
            return true;
        }
    }
}
