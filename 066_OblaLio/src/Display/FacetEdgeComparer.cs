/*
 * Compares facet edges as undirected, so two edges are equal when they share the same two
 * endpoints in either order.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.Display
{
    class FacetEdgeComparer : EqualityComparer<FacetEdge>
    {
        public override bool Equals(FacetEdge x, FacetEdge y)
        {
            return (x.Start == y.Start && x.End == y.End) || (x.Start == y.End && x.End == y.Start);
        }
        public override int GetHashCode(FacetEdge obj)
        {
            // XOR ignores order, so swapped ends hash alike.
            return obj.Start.GetHashCode() ^ obj.End.GetHashCode();
        }
        public static readonly FacetEdgeComparer Default = new FacetEdgeComparer();
    }
}
