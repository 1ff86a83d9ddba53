/*
 * Presenter contract for giving an arbitrary component a name, a display text, a description and
 * an icon index for a check state, with icons drawn from ImageList. The generic subclass seals the
 * object-typed members and forwards them to TObject-typed overloads, so implementers write only
 * the typed versions.
 */
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio
{
    public abstract class ObjectPresenter
    {
        protected ObjectPresenter()
        {
        }

        public abstract void GetName(object component, out string text, out string displayText, out string description);

        public abstract int GetImage(object component, CustomTreeNode.CheckState checkState, out int overlayIndex);

        public abstract IList<Image> ImageList { get; }
    }

    public abstract class ObjectPresenter<TObject> : ObjectPresenter
    {
        public sealed override void GetName(object component, out string text, out string displayText, out string description)
        {
            // The cast throws InvalidCastException when the component is not a TObject.
            GetName((TObject)component, out text, out displayText, out description);
        }

        public abstract void GetName(TObject component, out string text, out string displayText, out string description);

        public sealed override int GetImage(object component, CustomTreeNode.CheckState checkState, out int overlayIndex)
        {
            return GetImage((TObject)component, checkState, out overlayIndex);
        }

        public abstract int GetImage(TObject component, CustomTreeNode.CheckState checkState, out int overlayIndex);
    }
}
