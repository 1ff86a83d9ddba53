/*
 * Describes a body vertex: position, geometry, settable precision, the edges and faces meeting
 * there, and an average normal.
 */
using System.Collections.Generic;

using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface IVertex : ITopologyWithPrecision, IBoundedSpatialWithExtremePointsAndSpan
    {
        Key<IVertex> Key { get; }

        IBodyWithVertices Body { get; }
        Point3D Position { get; }
        /// <summary>
        /// Hides the read-only inherited Precision and adds a setter.
        /// </summary>
        double Precision { get; set; }
        IVertexGeometry Geometry { get; }
        ICollection<IEdge> Edges { get; }
        ICollection<IFace> Faces { get; }
        Vector GetAverageNormal();
    }
}
