/*
 * A DotNetBar button item holding the state shared by color-picker buttons: a flag to ignore a
 * pending change, the callback for a picked color, and which popup sections to show, with Copy
 * cloning it through the protected copy constructor.
 */
using DevComponents.DotNetBar;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class ColorButtonBase : ButtonItem
    {
        internal bool ignoreChange;
        internal ColorPickedCallBack colorPickedCallBack;

        internal bool showDefaultColors = true;
        internal bool showAlpha = true;
        internal bool showRandomize = true;
        internal bool showMore = true;
        internal bool showTextureTab = true;

        public ColorButtonBase()
        {
        }
        protected ColorButtonBase(ColorButtonBase other)
            : base(other.Name)
        {
            // The base is built with the same name, then CopyToItem transfers the source item's
            // settings onto the new instance.
            other.CopyToItem(this);
        }

        public override BaseItem Copy()
        {
            return new ColorButtonBase(this);
        }
    }
}
