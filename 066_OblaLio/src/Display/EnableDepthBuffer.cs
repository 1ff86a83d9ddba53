using System;

namespace OblaLio.Display
{
    /// <summary>
    /// Style attribute that carries the depth-buffer switch into the render state and into a graphic style.
    /// </summary>
    [Serializable]
    class EnableDepthBuffer : StyleAttribute
    {
        readonly bool value;

        EnableDepthBuffer() { }
        public EnableDepthBuffer(bool value)
        {
            this.value = value;
        }
        public bool Value
        {
            get { return this.value; }
        }
        public override void Apply(RenderState state)
        {
            state.EnableDepthBuffer = Value;
        }
        public override void Write(GraphicStyle style)
        {
            style.EnableDepthBuffer = Value;
        }
    }
}
