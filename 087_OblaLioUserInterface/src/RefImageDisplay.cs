/*
 * Holds a reference image's texture and color keys; Clear disposes the texture and nulls both, so
 * repeated calls do nothing, and disposal runs Clear before the base disposal.
 */
using OblaLio;
namespace OblaLio.UserInterface
{
    class RefImageDisplay : DisposableWithNotify
    {
        internal int[] colorKeys;

        internal DxWrapper.Texture texture;

        internal void Clear()
        {
            if (texture != null)
            {
                texture.Dispose();
                texture = null;
            }
            colorKeys = null;
        }
        protected override void Dispose(bool disposing)
        {
            Clear();
            base.Dispose(disposing);
        }
    }
}
