/*
 * Returns a strip's indices or its facets, selected by a FacetStripType argument.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using Geometry = OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface IFacetStrip 
    {
        ICollection<int> GetStrip( FacetStripType type );
        ICollection<Facet> GetFacets( FacetStripType type );
    }
}
