/*
 * Generic combo state for items of type T: normal and overridden image caches, optional padding
 * and popup size overrides, a custom image size, the data items and the selected item. UpdateImage
 * takes an item plus a flag choosing the overridden settings.
 */
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio
{
    public interface ILineBaseCombo<T>
    {
        IDictionary<T, Image> OverridenImageCache { get; }

        IDictionary<T, Image> ImageCache { get; }

        int? OverridenStartPadding { get; set; }

        int? OverridenEndPadding { get; set; }

        Size CustomImageSize { get; set; }

        Size? OverriddenPopupItemSize { get; set; }

        Size? OverriddenPopupItemImageSize { get; set; }

        IList<T> DataItems { get; }

        Image EmptyByLayerImage { get; }

        bool HasOverriddenData { get; set; }

        T SelectedItem { get; set; }

        void UpdateImage(T selectedItem, bool overriden);
    }
}
