using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Pulls laminar edges (edges of one face) up to the next body: each edge is swept from its
    /// mid point in its face's plane, against the face's outward normal at the edge (with reverse,
    /// along it), until it reaches the target, or, with no target, the nearest other body of the
    /// design ahead of it (ExtrudeUpToBodyCommand.TryGetDistance); an edge with nothing ahead is
    /// left. The edge points picked with the edges split the strips; the command keeps them for
    /// the record.
    /// </summary>
    public sealed class PullEdgesUpToNextCommand : ICommand
    {
        private readonly IRootContext context;
        private readonly bool reverse;
        private readonly IEvaluation target;
        private readonly bool copy;
        private readonly bool naturalExtend;
        private readonly ICollection<INominalEdge> edges;
        private readonly ICollection<IEdgePoint> edgePoints;
        private readonly ICollection<ISketchCurve> curves;
        private readonly PullResults pullResults;

        /// <summary>
        /// target null pulls up to the next body; copy keeps the edges' bodies as they are and
        /// makes the strips bodies of their own; naturalExtend extends the face's own surface.
        /// curves, the sketch curves pulled with the edges, go the same way as the first edge.
        /// </summary>
        public PullEdgesUpToNextCommand(IRootContext context, bool reverse, IEvaluation target, bool copy, bool naturalExtend,
            ICollection<INominalEdge> edges, ICollection<IEdgePoint> edgePoints, ICollection<ISketchCurve> curves, PullResults pullResults)
        {
            Argument.IsNotNull("context", context);
            this.context = context;
            this.reverse = reverse;
            this.target = target;
            this.copy = copy;
            this.naturalExtend = naturalExtend;
            this.edges = edges == null ? new List<INominalEdge>() : edges.ToList();
            this.edgePoints = edgePoints == null ? new List<IEdgePoint>() : edgePoints.ToList();
            this.curves = curves == null ? new List<ISketchCurve>() : curves.ToList();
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
            get { return "Pull Edges Up To Next"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            bool any = false;
            Direction? firstDirection = null;
            foreach (INominalEdge edge in edges.Where(e => !e.IsDeleted).ToList())
            {
                if (edge.IsDeleted || edge.Faces.Count != 1)
                    continue;
                IDesignFace face = edge.Faces.First();
                Point3D from = edge.ModelerEdge.MidPoint;
                Direction outward = EdgeHelper.OutwardNormal(face.ModelerFace, edge.ModelerEdge, from);
                Direction direction = reverse ? outward : -outward;
                if (firstDirection == null)
                    firstDirection = direction;
                if (Extrude(from, direction, edge.Parent, new List<INominalEdge> { edge }, new List<ISketchCurve>()))
                    any = true;
            }
            if (firstDirection != null)
            {
                foreach (ISketchCurve curve in curves.Where(c => !c.IsDeleted).ToList())
                {
                    if (Extrude(curve.TrimmedCurve.MidPoint, firstDirection.Value, null, new List<INominalEdge>(), new List<ISketchCurve> { curve }))
                        any = true;
                }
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

        /// <summary>Sweeps the edges and curves from the point up to the target or the next body; false when there is none ahead.</summary>
        private bool Extrude(Point3D from, Direction direction, INominalBody own, ICollection<INominalEdge> someEdges, ICollection<ISketchCurve> someCurves)
        {
            double distance;
            if (!TryGetDistance(from, direction, own, out distance))
                return false;
            var command = new ExtrudeEdgesCommand(context, from, direction, someEdges, someCurves, distance, pullResults, false, copy, naturalExtend, ExtrudeType.Add);
            command.Apply();
            return true;
        }

        /// <summary>The distance ahead to the target, else to the nearest body of the design other than own.</summary>
        private bool TryGetDistance(Point3D from, Direction direction, INominalBody own, out double distance)
        {
            distance = 0;
            if (target != null)
                return ExtrudeUpToBodyCommand.TryGetDistance(from, direction, target, out distance) && Accuracy.LengthIsPositive(distance);

            IDesignContext designContext = context.GetActiveContext<IDesignContext>();
            IPart part = designContext == null ? null : designContext.RootPart;
            if (part == null)
                return false;
            double? nearest = null;
            foreach (INominalBody body in part.Bodies)
            {
                if (body == null || body.IsDeleted || body == own)
                    continue;
                double bodyDistance;
                if (ExtrudeUpToBodyCommand.TryGetDistance(from, direction, body, out bodyDistance) && Accuracy.LengthIsPositive(bodyDistance) &&
                    (nearest == null || bodyDistance < nearest.Value))
                    nearest = bodyDistance;
            }
            if (nearest == null)
                return false;
            distance = nearest.Value;
            return true;
        }
    }
}
