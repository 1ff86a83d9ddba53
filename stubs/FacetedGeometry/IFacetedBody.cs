// Stand-in for the faceted-geometry interface library (namespace FacetedGeometry) through which the
// program hands its bodies, as facets, to an outside consumer (144 Disco: SrFacetedBody, SrFacetedFace,
// SrFacet, SrFacetVertex, SrFacetedGeometryEvents). The library is not here; these are its types with
// the members the program implements and raises, nothing more.
using System.Collections.Generic;
using System.Numerics;

namespace FacetedGeometry
{
    /// <summary>A body given as faceted faces, with the body's id and its placement.</summary>
    public interface IFacetedBody
    {
        uint Id { get; }
        Matrix4x4 Transform { get; }
        IEnumerable<IFacetedFace> Faces { get; }
    }
}
