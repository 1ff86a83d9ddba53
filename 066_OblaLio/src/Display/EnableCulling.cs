using System;

namespace OblaLio.Display
{
    /// <summary>
    /// Style attribute that carries the culling switch into the render state and into a graphic style.
    /// </summary>
    [Serializable]
    class EnableCulling : StyleAttribute
    {
        readonly bool value;

        EnableCulling() { }
        public EnableCulling(bool value)
        {
            this.value = value;
        }
        public bool Value
        {
            get { return this.value; }
        }
        public override void Apply(RenderState state)
        {
            state.EnableCulling = Value;
        }
        public override void Write(GraphicStyle style)
        {
            style.EnableCulling = Value;
        }
    }
}
