using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fixes split edges: where an edge is split into pieces for no reason, the vertices between
    /// the pieces are deleted so the pieces merge into one edge. The pieces are the picked edges
    /// and the edges at the split points found; a vertex is merged away only when two of them
    /// meet at it (the modeler keeps a vertex that is not mergeable).
    /// </summary>
    public sealed class FixSplitEdgesCommand : FixCommand
    {
        /// <summary>The smallest angle (radians) at a split point below which the edges are found as one split edge, unless the user sets another: 5 degrees.</summary>
        public static readonly double DefaultMinAngle = Math.PI / 36;

        /// <summary>The largest length (metres) of a piece of a split edge, unless the user sets another.</summary>
        public static readonly double DefaultMaxLength = 0.001;

        private readonly ICollection<IEdgePoint> edgePoints;
        private readonly ICollection<INominalEdge> edges;

        /// <summary>
        /// The command for the split points and the edges the selection points name. maxLength and
        /// minAngle are the limits the split edges were found with; null where not used.
        /// </summary>
        public FixSplitEdgesCommand(IInteractionWindow window, ICollection<IEdgePoint> edgePoints, ICollection<SelectionPoint> selectionPoints,
            double? maxLength, double? minAngle)
            : base(window)
        {
            this.edgePoints = (edgePoints ?? new List<IEdgePoint>()).Where(p => p != null).ToList();
            var evaluations = selectionPoints == null ? new List<IEvaluation>() : SelectionPoint.Evaluations(selectionPoints);
            this.edgePoints.AddUnique(evaluations.OfType<IEdgePoint>());
            this.edges = evaluations.OfType<INominalEdge>().ToList();
            MaxLength = maxLength;
            MinAngle = minAngle;
        }

        /// <summary>The largest length the split edges were found with, or null.</summary>
        public double? MaxLength { get; private set; }

        /// <summary>The smallest angle the split edges were found with, or null.</summary>
        public double? MinAngle { get; private set; }

        public override string NameSingular
        {
            get { return "Fix Split Edge"; }
        }

        public override string NamePlural
        {
            get { return "Fix Split Edges"; }
        }

        public override string ProgressMessage
        {
            get { return "Fixing split edges..."; }
        }

        public override void Apply()
        {
            var allEdges = new List<INominalEdge>(edges);
            foreach (IEdgePoint edgePoint in edgePoints)
            {
                if (!edgePoint.IsDeleted && edgePoint.AdjacentEdges != null)
                    allEdges.AddUnique(edgePoint.AdjacentEdges.OfType<INominalEdge>());
            }

            var byBody = new Dictionary<INominalBody, List<IEdge>>();
            foreach (INominalEdge edge in allEdges)
            {
                if (edge == null || edge.IsDeleted)
                    continue;
                INominalEdge master = Occurrence.GetMaster(edge);
                List<IEdge> bodyEdges;
                if (!byBody.TryGetValue(master.Parent, out bodyEdges))
                    byBody[master.Parent] = bodyEdges = new List<IEdge>();
                bodyEdges.AddUnique(master.ModelerEdge);
            }

            foreach (KeyValuePair<INominalBody, List<IEdge>> pair in byBody)
            {
                if (pair.Key.IsDeleted)
                    continue;
                var vertexUses = new Dictionary<IVertex, int>();
                foreach (IEdge edge in pair.Value)
                {
                    foreach (IVertex vertex in new[] { edge.Start, edge.End }.Distinct())
                    {
                        if (vertex == null)
                            continue;
                        int uses;
                        vertexUses.TryGetValue(vertex, out uses);
                        vertexUses[vertex] = uses + 1;
                    }
                }
                List<IVertex> splitVertices = vertexUses.Where(p => p.Value > 1).Select(p => p.Key).ToList();
                if (splitVertices.Count > 0)
                    pair.Key.Form.Body.DeleteMergeableVertices(splitVertices, new BodyTracker(pair.Key));
            }
        }
    }
}
