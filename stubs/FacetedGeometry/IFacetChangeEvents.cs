// Stand-in for the faceted-geometry interface library (namespace FacetedGeometry) through which the
// program hands its bodies, as facets, to an outside consumer (144 Disco: SrFacetedBody, SrFacetedFace,
// SrFacet, SrFacetVertex, SrFacetedGeometryEvents). The library is not here; these are its types with
// the members the program implements and raises, nothing more.
using System.Collections.Generic;

namespace FacetedGeometry
{
    /// <summary>The notifications a faceted-geometry source raises when its bodies change.</summary>
    public interface IFacetChangeEvents
    {
        event FacetedBodiesAddedHandler Added;
        event FacetedBodiesUpdatedHandler Updated;
        event FacetedBodiesDeletedHandler Deleted;
    }
}
