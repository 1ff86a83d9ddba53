/*
 * Foreign face that belongs to a body. It has a settable shell, surface, loop collection and
 * reversed flag, a read-only RGB colour, and the edges it exposes.
 */
using System;
using System.Collections.Generic;
using Geometry = OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface IForeignFace : IForeignTopology, IEquatable<IForeignFace>
    {
        IForeignBody Body { get; }
        IForeignShell Shell { get; set; }
        Geometry.ISurface Surface { get; set; }
        ICollection<IForeignLoop> Loops { get; set; }
        ICollection<IForeignEdge> Edges { get; }
        bool IsReversed { get; set; }
        int RGB { get; }
    }
}
