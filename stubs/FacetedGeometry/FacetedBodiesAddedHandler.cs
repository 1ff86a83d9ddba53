// Stand-in for the faceted-geometry interface library (namespace FacetedGeometry) through which the
// program hands its bodies, as facets, to an outside consumer (144 Disco: SrFacetedBody, SrFacetedFace,
// SrFacet, SrFacetVertex, SrFacetedGeometryEvents). The library is not here; these are its types with
// the members the program implements and raises, nothing more.
using System.Collections.Generic;

namespace FacetedGeometry
{
    public delegate void FacetedBodiesAddedHandler(IEnumerable<IFacetedBody> addedBodies, FacetChangeTrigger trigger);
}
