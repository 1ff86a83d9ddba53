using System;
using OblaLio.UserInterface;

namespace OblaLio.Display
{
    /// <summary>
    /// An attribute that lets a node be drawn only for the selection types it is satisfied by.
    /// </summary>
    [Serializable]
    public abstract class StyleFilter : GraphicAttribute
    {
        readonly bool value;

        protected StyleFilter()
        {
        }

        protected StyleFilter(bool value)
        {
            this.value = value;
        }

        public bool Value
        {
            get { return this.value; }
        }

        public abstract bool IsSatisfied(SelectionType selectionType);
    }
}
