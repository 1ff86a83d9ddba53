using System;

namespace OblaLio.Display
{
    /// <summary>
    /// Style attribute that says whether a node and its children can be selected; it does not change the render
    /// state.
    /// </summary>
    [Serializable]
    class IsSelectable : StyleAttribute
    {
        readonly bool value;

        IsSelectable() { }
        public IsSelectable(bool value)
        {
            this.value = value;
        }
        public bool Value
        {
            get { return this.value; }
        }
        public override void Apply(RenderState state)
        {
        }
        public override void Write(GraphicStyle style)
        {
            style.IsSelectable = Value;
        }
    }
}
