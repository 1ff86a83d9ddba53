using System;
using System.Drawing;

namespace OblaLio.Display
{
    /// <summary>
    /// Style attribute that carries the line colour into the render state and into a graphic style.
    /// </summary>
    [Serializable]
    class LineColor : StyleAttribute
    {
        readonly Color value;

        LineColor() { }
        public LineColor(Color value)
        {
            this.value = value;
        }
        public Color Value
        {
            get { return this.value; }
        }
        public override void Apply(RenderState state)
        {
            state.LineColor = Value;
        }
        public override void Write(GraphicStyle style)
        {
            style.LineColor = Value;
        }
    }
}
