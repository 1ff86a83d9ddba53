/*
 * A vertex whose body and edges also expose faces.
 */
using System.Collections.Generic;

using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface IVertexWithFaces : IVertexWithEdges, IVertex, ITopologyWithPrecision, IBoundedSpatialWithExtremePointsAndSpan
    {
        IBodyWithFaces Body { get; }
        ICollection<IFace> Faces { get; }
        /// <summary>
        /// Hides the IEdge collection and returns edges typed with their faces.
        /// </summary>
        new ICollection<IEdgeWithFaces> Edges { get; }
    }
}
