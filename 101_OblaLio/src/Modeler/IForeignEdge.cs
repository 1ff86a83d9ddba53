/*
 * Foreign edge with a settable trimmed curve and start and end vertices, reversed and soft flags,
 * and an AddFin method alongside its Fins collection.
 */
using System;
using System.Collections.Generic;
using Geometry = OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface IForeignEdge : IForeignTopology, IEquatable<IForeignEdge>
    {
        bool IsReversed { get; }
        bool IsSoft { get; }
        Geometry.ITrimmedCurve TrimmedCurve { get; set; }
        IForeignVertex Start { get; set; }
        IForeignVertex End { get; set; }
        void AddFin(IForeignFin fin);

        ICollection<IForeignFin> Fins { get; }
    }
}
