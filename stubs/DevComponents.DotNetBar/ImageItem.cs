// Stand-in for DevComponents.DotNetBar.ImageItem (ribbon suite, no registry serves it): an item that carries an image.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ImageItem : BaseItem
    {
        public ImageItem() { }

        public ImageItem(string name, string text) : base(name, text) { }

        public virtual Image Image { get; set; }

        public Size ImageSize => Image?.Size ?? Size.Empty;
    }
}
