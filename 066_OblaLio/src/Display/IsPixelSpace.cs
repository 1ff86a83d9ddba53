using System;

namespace OblaLio.Display
{
    /// <summary>
    /// Attribute saying that a node and its children are drawn in pixels about their transformed origin.
    /// </summary>
    [Serializable]
    class IsPixelSpace : GraphicAttribute
    {
        readonly bool value;

        IsPixelSpace() { }
        public IsPixelSpace(bool value)
        {
            this.value = value;
        }
        public bool Value
        {
            get { return this.value; }
        }
        public override void Write(GraphicStyle style)
        {
            style.IsPixelSpace = Value;
        }
    }
}
