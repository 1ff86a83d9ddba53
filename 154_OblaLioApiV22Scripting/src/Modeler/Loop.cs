using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V22.Modeler
{
    /// <summary>
    /// A loop of edges of a face, as V23's (wrapping it), with the member the V22 callers use.
    /// </summary>
    public class Loop
    {
        internal readonly V23.Modeler.Loop Inner;

        internal Loop(V23.Modeler.Loop inner)
        {
            Inner = inner;
        }

        public ICollection<Edge> Edges
        {
            get { return Inner.Edges.Select(edge => new Edge(edge)).ToList(); }
        }
    }
}
