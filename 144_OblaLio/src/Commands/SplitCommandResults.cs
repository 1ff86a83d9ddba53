using System.Collections.Generic;

namespace OblaLio.Commands
{
    /// <summary>
    /// Collects the bodies, faces and curves a split produced.
    /// </summary>
    public class SplitCommandResults : CommandResults
    {
        private readonly OblaLio.Collections.Set<INominalEdge> edges = new OblaLio.Collections.Set<INominalEdge>();

        /// <summary>
        /// The edges the split made along its curves.
        /// </summary>
        public ICollection<INominalEdge> Edges
        {
            get { return this.edges; }
        }

        public void AddEdges(IEnumerable<INominalEdge> nomEdges)
        {
            foreach (INominalEdge nomEdge in nomEdges)
                this.edges.Add(nomEdge);
        }
    }
}
