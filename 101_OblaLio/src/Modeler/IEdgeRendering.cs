/*
 * Rendering data for one edge: an integer polyline list and a collection of segments, both
 * read-only.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using Geometry = OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface IEdgeRendering
    {
        IList<int> Polyline { get; }
        ICollection<Segment> Segments { get; }
    }
}
