using System;

namespace OblaLio.Display
{
    /// <summary>
    /// An attribute that changes the render state passed to a node's children (Apply).
    /// </summary>
    [Serializable]
    public abstract class StyleAttribute : GraphicAttribute
    {
        public abstract void Apply(RenderState state);
    }
}
