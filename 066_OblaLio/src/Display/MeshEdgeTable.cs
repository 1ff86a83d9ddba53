using System.Collections.Generic;

namespace OblaLio.Display
{
    /// <summary>
    /// Mesh edges looked up by their end positions. With matchReversed an edge also matches one that
    /// runs the other way between the same ends.
    /// </summary>
    class MeshEdgeTable
    {
        readonly Dictionary<MeshEdge, MeshEdge> edges;

        public MeshEdgeTable(int capacity, bool matchReversed)
        {
            edges = new Dictionary<MeshEdge, MeshEdge>(capacity, new EndsComparer(matchReversed));
        }

        public ICollection<MeshEdge> MeshEdges
        {
            get { return edges.Values; }
        }

        /// <summary>
        /// The stored edge with the same ends as the given one, or null.
        /// </summary>
        public MeshEdge GetMatchingEdge(MeshEdge edge)
        {
            MeshEdge match;
            return edges.TryGetValue(edge, out match) ? match : null;
        }

        public void AddEdge(MeshEdge edge)
        {
            edges[edge] = edge;
        }

        public void RemoveEdge(MeshEdge edge)
        {
            edges.Remove(edge);
        }

        class EndsComparer : IEqualityComparer<MeshEdge>
        {
            readonly bool matchReversed;

            public EndsComparer(bool matchReversed)
            {
                this.matchReversed = matchReversed;
            }

            public bool Equals(MeshEdge x, MeshEdge y)
            {
                if (x.StartPosition == y.StartPosition && x.EndPosition == y.EndPosition)
                    return true;
                return matchReversed && x.StartPosition == y.EndPosition && x.EndPosition == y.StartPosition;
            }

            public int GetHashCode(MeshEdge obj)
            {
                // XOR ignores order, so reversed edges hash alike.
                return obj.StartPosition.GetHashCode() ^ obj.EndPosition.GetHashCode();
            }
        }
    }
}
