using System.Collections.Generic;

namespace OblaLio.Commands
{
    /// <summary>
    /// A split point found by <see cref="FindFixHelper.FindSplitEdges"/>: the vertex between two
    /// pieces of one edge, and the two pieces.
    /// </summary>
    public class SplitEdgeResult
    {
        public SplitEdgeResult(IEdgePoint edgePoint, ICollection<INominalEdge> edges)
        {
            EdgePoint = edgePoint;
            Edges = edges;
        }

        /// <summary>The split point.</summary>
        public IEdgePoint EdgePoint { get; private set; }

        /// <summary>The edges that meet at it.</summary>
        public ICollection<INominalEdge> Edges { get; private set; }
    }
}
