using System;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Drawing
{
    // A Clip CSG node is a clip geometry operand that optimizes and combines on construction
    internal interface IClipCSGNode : IDisposable
    {
        /// <summary>
        /// Builds the clip body for the box.
        /// </summary>
        ISolidBody CreateClipBody(Box box);
        /// <summary>
        /// nondestructive decides whether inner may be consumed.
        /// </summary>
        ISolidBody CreateClipBody(Box box, ISolidBody inner, bool nondestructive);
        /// <summary>
        /// Order used when nodes are combined.
        /// </summary>
        int Precedence { get; }
        /// <summary>
        /// Returns false when the nodes cannot be merged into one.
        /// </summary>
        bool TryCombine(IClipCSGNode inner, out IClipCSGNode combined);
        /// <summary>
        /// Whether this node can swap order with inner.
        /// </summary>
        bool CanReorder(IClipCSGNode inner);
    }
}
