using System;

namespace OblaLio.Display
{
    /// <summary>
    /// Style attribute that carries the line width into the render state and into a graphic style.
    /// </summary>
    [Serializable]
    class LineWidth : StyleAttribute
    {
        readonly float value;

        LineWidth() { }
        public LineWidth(float value)
        {
            this.value = value;
        }
        public float Value
        {
            get { return this.value; }
        }
        public override void Apply(RenderState state)
        {
            state.LineWidth = Value;
        }
        public override void Write(GraphicStyle style)
        {
            style.LineWidth = Value;
        }
    }
}
