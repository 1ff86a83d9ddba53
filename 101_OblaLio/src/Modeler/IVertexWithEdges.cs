/*
 * Narrows a vertex's Body to a body with edges; Edges is redeclared with the same type.
 */
using System.Collections.Generic;

using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface IVertexWithEdges : IVertex, ITopologyWithPrecision, IBoundedSpatialWithExtremePointsAndSpan
    {
        IBodyWithEdges Body { get; }
        ICollection<IEdge> Edges { get; }
    }
}
