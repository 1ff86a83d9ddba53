using System;

namespace OblaLio.Display
{
    /// <summary>
    /// Attribute saying that a node is drawn flat on the screen.
    /// </summary>
    [Serializable]
    class IsFlatOn : GraphicAttribute
    {
        readonly bool value;

        IsFlatOn() { }
        public IsFlatOn(bool value)
        {
            this.value = value;
        }
        public bool Value
        {
            get { return this.value; }
        }
        public override void Write(GraphicStyle style)
        {
            style.IsFlatOn = Value;
        }
    }
}
