using System.Drawing;
using DxWrapper;
namespace OblaLio.UserInterface.DxUI
{
    /// <summary>
    /// A Texture node is a texture & a bitmap image.
    /// </summary>
    public class TextureNode : Disposable
    {
        /// <summary>
        /// The bitmap is kept so the texture can be rebuilt from it after the texture is disposed.
        /// </summary>
        internal Image image;
        internal Texture texture;
        /// <summary>
        /// The width of the image;
        /// </summary>
        public uint Width;

        /// <summary>
        /// The height of the image;
        /// </summary>
        public uint Height;
        /// <summary>
        /// dispose and clear the texture
        /// </summary>
        /// <param name="disposing">dispose managed layer</param>
        protected override void Dispose(bool disposing)
        {
            // Only the texture is released here; the image is left to its owner.
            if (disposing && texture != null)
            {
                texture.Dispose();
                texture = null;
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// gets the bitmap for this texture node.
        /// </summary>
        public Image Image { 
            get
            {
                return image; 
            }
            set
            {
                // Setting a new image drops the old texture so the next GetTexture builds one from
                // the new bitmap.
                image = value; 
                Width = (uint)image.Width;
                Height = (uint)image.Height;
                if (texture != null && !texture.IsDisposed)
                {
                    texture.Dispose();
                }
            }
        }

        /// <summary>
        /// retrieves the DXTexture. This function will create the dx texture, if it's called for the first time
        /// </summary>
        public Texture GetTexture()
        {
            // A texture disposed elsewhere counts as missing, so it is rebuilt here rather than
            // returned dead.
            if (texture ==null || texture.IsDisposed)
            {
                CreateTexture();
            }
            return texture;
        }
        /// <summary>
        /// create the DXtexture from bitmap
        /// </summary>
        internal void CreateTexture()
        {
            if (texture != null && !texture.IsDisposed)
            {
                texture.Dispose();
            }
            // A copy is drawn on so that making magenta transparent does not change the caller's
            // image.
            using (Bitmap bmp = new Bitmap(Image))
            {
                // Magenta pixels become fully transparent in the texture.
                bmp.MakeTransparent(Color.Magenta);
                texture = Gx.Device.CreateTexture(bmp);
            }
        }
    }
}
