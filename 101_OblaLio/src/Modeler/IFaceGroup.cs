/*
 * A set of faces together with the edges that BoundaryEdges reports as its boundary.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface IFaceGroup
    {
        ICollection<IFace> Faces { get; }
        ICollection<IEdge> BoundaryEdges { get; }
    }
}
