// Stand-in for the electronics layout database library's EdgeTerminal: a terminal on edges of primitives.
using System.Collections.Generic;
using System.Linq;

namespace Melmedex.Prireza.Edb.Cell.Terminal
{
    public class EdgeTerminal : Terminal
    {
        internal static readonly EdgeTerminal Null = new EdgeTerminal(null, null, "", new List<Edge>(), false);

        private readonly List<Edge> edges;

        private EdgeTerminal(Layout layout, Net net, string name, List<Edge> edges, bool isReference)
            : base(layout, net, name, isReference)
        {
            this.edges = edges;
        }

        /// <summary>
        /// A new terminal on the edges; a null terminal when the name is taken or an edge is null.
        /// </summary>
        public static EdgeTerminal Create(Layout layout, Net net, string name, IList<Edge> edges, bool isReference)
        {
            if (!NameFree(layout, name) || edges.Count == 0 || edges.Any(e => e == null || e.IsNull()))
            {
                return Null;
            }
            return new EdgeTerminal(layout, net, name, edges.ToList(), isReference);
        }
    }
}
