// Stand-in for DevComponents.DotNetBar.GalleryContainer (ribbon suite, no registry serves it): a container that shows
// its items as a gallery of its default size; the items that do not fit show in a popup.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class GalleryContainer : ItemContainer
    {
        public GalleryContainer()
        {
            MultiLine = true;
        }

        public Size DefaultSize { get; set; } = new Size(200, 58);

        public bool EnableGalleryPopup { get; set; } = true;

        public bool IncrementalSizing { get; set; } = true;

        public bool PopupUsesStandardScrollbars { get; set; } = true;

        public bool ScrollAnimation { get; set; } = true;

        public bool StretchGallery { get; set; }

        /// <summary>Scrolls the control that shows the gallery so that the item shows.</summary>
        public void EnsureVisible(BaseItem item)
        {
            (ContainerControl as ItemControl)?.EnsureVisible(item);
        }

        /// <summary>The gallery takes its default size, or its minimum size when that is larger.</summary>
        public override void RecalcSize()
        {
            base.RecalcSize();
            WidthInternal = System.Math.Max(DefaultSize.Width, MinimumSize.Width);
            HeightInternal = System.Math.Max(DefaultSize.Height, MinimumSize.Height);
        }
    }
}
