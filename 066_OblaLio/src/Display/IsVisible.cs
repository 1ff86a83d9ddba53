using System;

namespace OblaLio.Display
{
    /// <summary>
    /// Style attribute that carries the visibility into the render state and into a graphic style.
    /// </summary>
    [Serializable]
    class IsVisible : StyleAttribute
    {
        readonly bool value;

        IsVisible() { }
        public IsVisible(bool value)
        {
            this.value = value;
        }
        public bool Value
        {
            get { return this.value; }
        }
        public override void Apply(RenderState state)
        {
            state.IsVisible = Value;
        }
        public override void Write(GraphicStyle style)
        {
            style.IsVisible = Value;
        }
    }
}
