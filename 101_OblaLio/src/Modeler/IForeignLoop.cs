/*
 * Foreign loop with a settable face and fin collection; its body and edges are read-only.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    public interface IForeignLoop : IEquatable<IForeignLoop>
    {
        IForeignBody Body { get; }
        IForeignFace Face { get; set; }
        ICollection<IForeignFin> Fins { get; set; }
        ICollection<IForeignEdge> Edges { get; }
    }
}
