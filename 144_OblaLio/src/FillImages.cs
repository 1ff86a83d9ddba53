/*
 * Maps fill styles to their resource bitmaps and, on first access of ImageList, builds and caches
 * a 16x16, 32-bit list of two fill images, optionally composited over the background color given
 * at construction. The instance owns that list and disposes it with itself.
 */
#region directives

using System.Windows.Forms;
using Bitmap = System.Drawing.Bitmap;
using Image = System.Drawing.Image;
using Pen = System.Drawing.Pen;
using Size = System.Drawing.Size;
using Color = System.Drawing.Color;

#endregion

namespace OblaLio
{
    public class FillImages : Disposable
    {
        ImageList imageList;
        Color backColor;

        public FillImages(Color backColor)
        {
            this.backColor = backColor;
        }

        /// <summary>
        /// Releases the cached list only when disposing is true, and the base disposal runs in
        /// finally even if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (imageList != null)
                        imageList.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }


        /// <summary>
        /// Indeterminate, Opaque, Transparent and Metal have images and any other value returns
        /// null, so callers must handle null. Opaque maps to FillOpaqueDefault, which differs from
        /// the FillOpaque image placed in the list.
        /// </summary>
        static public Bitmap GetImage(FillStyle style)
        {
            switch (style)
            {
                case FillStyle.Indeterminate:
                    return Properties.ImageResources.FillIndeterminate;
                case FillStyle.Opaque:
                    return Properties.ImageResources.FillOpaqueDefault;
                case FillStyle.Transparent:
                    return Properties.ImageResources.FillTransparent;
                case FillStyle.Metal:
                    return Properties.ImageResources.FillMetal;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Created once and cached; later reads return the same list, and the background color is
        /// applied only at creation.
        /// </summary>
        public ImageList ImageList
        {
            get
            {
                while (true)
                {
                    if (imageList == null)
                    {
                        imageList = new ImageList();
                        imageList.ColorDepth = ColorDepth.Depth32Bit;
                        imageList.ImageSize = new Size(16, 16);
                        // The list order gives the indexes: 0 is the opaque fill and 1 is the
                        // transparent fill.
                        foreach (Bitmap imageFillStyle in Collections.Walk.Over<Bitmap>(Properties.ImageResources.FillOpaque,
                            Properties.ImageResources.FillTransparent))
                        {
                            // Color.Transparent leaves the images as they are; any other color is
                            // applied as background.
                            if (backColor != Color.Transparent)
                                UserInterface.ImageOperations.ApplyBackground(imageFillStyle, backColor);
                            imageList.Images.Add(imageFillStyle);
                        }
                    }
                    return imageList;
                }
            }
        }
    }
}
