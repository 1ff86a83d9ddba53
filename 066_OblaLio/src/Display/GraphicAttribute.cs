using System;

namespace OblaLio.Display
{
    /// <summary>
    /// An attribute of a scene graph node (a style, a filter, a mapping); Write puts it back on a graphic style,
    /// the reverse of GraphicStyle.GraphicAttributes.
    /// </summary>
    [Serializable]
    public abstract class GraphicAttribute
    {
        public abstract void Write(GraphicStyle style);
    }
}
