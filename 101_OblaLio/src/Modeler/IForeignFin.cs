/*
 * Fin in the foreign model linking a loop, a face and an edge. Previous and Next chain fins
 * together, and Partner points to another fin. The fin also carries a reversed flag and a 2D
 * trimmed curve.
 */
using System;
using Geometry = OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface IForeignFin : IEquatable<IForeignFin>
    {
        IForeignBody Body { get; }
        IForeignLoop Loop { get; set; }
        IForeignFace Face { get; }
        IForeignEdge Edge { get; set; }
        IForeignFin Previous { get; set; }
        IForeignFin Next { get; set; }
        IForeignFin Partner { get; set; }
        bool IsReversed { get; set; }
        Geometry.ITrimmedCurve Trimmed2dCurve { get; set; }
    }
}
