using System;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Display
{
    /// <summary>
    /// An attribute that maps a node's space for drawing and picking: the transform it gives in a view (at a
    /// pixel size, under the transform above it) and the one it gives along a cursor ray. A node's mappings
    /// compose, each new one on the left.
    /// </summary>
    [Serializable]
    public abstract class MappingAttribute : GraphicAttribute
    {
        public abstract Matrix GetTransform(IGraphics render, double pixelSize, Matrix trans);

        public abstract Matrix GetTransform(ICursorRay cursorRay);
    }
}
