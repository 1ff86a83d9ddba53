/*
 * Pairs a reference image with its owning render part and a visibility flag; the part is set only
 * by the internal constructor, and the public members only read the image and visibility.
 */
using OblaLio;

namespace OblaLio.UserInterface
{
    public class RenderRefImageItem
    {
        internal RenderPartItem part;

        internal IRefImage image;

        internal bool visible;

        private RenderRefImageItem()
        {
        }

        internal RenderRefImageItem(RenderPartItem part)
        {
            this.part = part;
        }

        public IRefImage Item
        {
            get
            {
                return this.image;
            }
        }

        public bool IsVisible
        {
            get
            {
                return this.visible;
            }
        }
    }
}
