using System;
using System.Drawing;

namespace OblaLio.Display
{
    /// <summary>
    /// Style attribute that carries the fill colour into the render state and into a graphic style.
    /// </summary>
    [Serializable]
    class FillColor : StyleAttribute
    {
        readonly Color value;

        FillColor() { }
        public FillColor(Color value)
        {
            this.value = value;
        }
        public Color Value
        {
            get { return this.value; }
        }
        public override void Apply(RenderState state)
        {
            state.FillColor = Value;
        }
        public override void Write(GraphicStyle style)
        {
            style.FillColor = Value;
        }
    }
}
