using System;
using OblaLio.UserInterface;

namespace OblaLio.Display
{
    /// <summary>
    /// Attribute that shows a node only when its condition holds: Always keeps the parent's visibility; a
    /// selection condition shows the node, even under a hidden parent, when the selection type has one of its
    /// kinds.
    /// </summary>
    [Serializable]
    class ShowWhen : GraphicAttribute
    {
        readonly ShowWhenCondition value;

        ShowWhen() { }
        public ShowWhen(ShowWhenCondition value)
        {
            this.value = value;
        }
        public ShowWhenCondition Value
        {
            get { return this.value; }
        }
        public bool IsSatisfied(SelectionType selectionType, bool visible)
        {
            if (Value == ShowWhenCondition.Always)
                return visible;
            return ((Value & ShowWhenCondition.PrimarySelected) != 0 && (selectionType & SelectionType.Primary) != 0)
                || ((Value & ShowWhenCondition.SecondarySelected) != 0 && (selectionType & SelectionType.Secondary) != 0)
                || ((Value & ShowWhenCondition.Preselected) != 0 && (selectionType & SelectionType.Highlight) != 0);
        }
        public override void Write(GraphicStyle style)
        {
            style.ShowWhen = Value;
        }
    }
}
