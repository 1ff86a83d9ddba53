/*
 * Holds one facet as a sequence of vertices plus an array of indices, exposing both as they were
 * passed in.
 */
using System.Collections.Generic;

using FacetedGeometry;

namespace OblaLio.Disco
{
    internal class SrFacet : IFacet
    {
        // Members.
        private uint[] indices;
        private IEnumerable<IFacetVertex> vertices;

        // Properties.
        public uint[] Indices => indices;
        public IEnumerable<IFacetVertex> Vertices
        {
            get
            {
                // Each enumeration yields the stored sequence again, so callers get an iterator
                // rather than the stored collection object, and a lazy source is re-evaluated
                // every time.
                foreach (IFacetVertex vertex in vertices)
                    yield return vertex;
            }
        }

        // Constructors.
        public SrFacet(IEnumerable<IFacetVertex> vertices, uint[] indices)
        {
            this.vertices = vertices;
            this.indices = indices;
        }
    }
}
