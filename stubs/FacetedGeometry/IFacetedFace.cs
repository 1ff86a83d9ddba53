// Stand-in for the faceted-geometry interface library (namespace FacetedGeometry) through which the
// program hands its bodies, as facets, to an outside consumer (144 Disco: SrFacetedBody, SrFacetedFace,
// SrFacet, SrFacetVertex, SrFacetedGeometryEvents). The library is not here; these are its types with
// the members the program implements and raises, nothing more.
using System.Collections.Generic;

namespace FacetedGeometry
{
    /// <summary>A face given as facets, with the face's id.</summary>
    public interface IFacetedFace
    {
        uint Id { get; }
        IEnumerable<IFacet> Facets { get; }
    }
}
