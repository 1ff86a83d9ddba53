/*
 * Declares a face boundary loop that exposes its edges, fins and vertices, with next-edge and
 * next-fin lookups for stepping from one element to the following one.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface ILoop : ITopology, IBoundedSpatial, IHasExtremePoints, IDebugToString
    {
        Key<ILoop> Key { get; }
        IFace Face { get; }
        ICollection<IEdge> Edges { get; }
        bool EdgeIsReversed(IEdge edge);
        IEdge GetNextEdge(IEdge edge);

        ICollection<IFin> Fins { get; }
        IFin GetNextFin(IFin fin);

        ICollection<IVertex> Vertices { get; }
        /// <summary>
        /// Indicates whether the loop is an outer boundary curve.
        /// </summary>
        bool IsOuter { get; }
    }
}
