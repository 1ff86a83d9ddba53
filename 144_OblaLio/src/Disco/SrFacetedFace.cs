/*
 * Pairs a face id with its facets and keeps the facet sequence exactly as it was passed in.
 */
using System.Collections.Generic;

using FacetedGeometry;

namespace OblaLio.Disco
{
    internal class SrFacetedFace : IFacetedFace
    {
        // Members.
        private uint id;
        private IEnumerable<IFacet> facets;

        // Properties.
        public uint Id => id;
        public IEnumerable<IFacet> Facets => facets;

        // Constructors.
        public SrFacetedFace(IEnumerable<IFacet> facets, uint faceId)
        {
            this.facets = facets;
            this.id = faceId;
        }
    }
}
