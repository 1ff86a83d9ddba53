/*
 * Body in the foreign topology model, identified by a string Id and comparable for equality. It
 * holds a settable lump collection and exposes its faces, edges and vertices.
 */
using System;
using System.Collections.Generic;
using Geometry = OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface IForeignBody : IForeignTopology, IEquatable<IForeignBody>
    {
        ICollection<IForeignLump> Lumps { get; set; }
        ICollection<IForeignFace> Faces { get; }
        ICollection<IForeignEdge> Edges { get; }
        ICollection<IForeignVertex> Vertices { get; }
    }
}
