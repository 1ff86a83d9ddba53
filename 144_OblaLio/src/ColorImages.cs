/*
 * Builds small color swatch bitmaps from the hue swatch resource, either by shifting its hue or by
 * recoloring it. The ImageList property creates, on first access, a 16x16, 32-bit list of twelve
 * hue swatches at 30-degree steps and caches it. Each swatch is composited over the background
 * color given at construction unless that color is Color.Transparent. The instance owns the cached
 * list and disposes it.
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
    public class ColorImages : Disposable
    {
        ImageList imageList;
        Color backColor;


        public ColorImages(Color backColor)
        {
            this.backColor = backColor;
        }

        /// <summary>
        /// The cached list is released only when called from Dispose, and the base call runs in
        /// finally so it happens even if that release throws.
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
        /// Shifts the hue of the swatch resource bitmap by hue and returns that bitmap.
        /// </summary>
        static public Bitmap GetImage(float hue)
        {
            Bitmap newImage = Properties.ImageResources.ColorSwatchHue;
            UserInterface.ImageOperations.IncrementHue(newImage, hue);
            return newImage;
        }

        /// <summary>
        /// Changes template itself and returns the same object, unlike the overload taking a
        /// template and a Color, which works on a copy.
        /// </summary>
        static public Bitmap GetImage(Bitmap template, float hue)
        {
            UserInterface.ImageOperations.IncrementHue(template, hue);
            return template;
        }
        
        static public Bitmap GetImage(Color color)
        {
            Bitmap newImage = Properties.ImageResources.ColorSwatchHue;
            UserInterface.ImageOperations.ChangeBitmapColor(newImage, color);
            return newImage;
        }

        /// <summary>
        /// Recolors a new Bitmap made from template, so the caller's template stays unchanged.
        /// </summary>
        static public Bitmap GetImage(Bitmap template, Color color)
        {
            Bitmap newImage = new Bitmap(template);
            UserInterface.ImageOperations.ChangeBitmapColor(newImage, color);
            return newImage;
        }

        /// <summary>
        /// Index i of the list holds the swatch shifted by i*30 degrees, so index 0 is unshifted
        /// and index 11 is shifted by 330.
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
                        for (int curHue = 0; curHue < 360; curHue += 30)
                        {
                            Bitmap bitmap = Properties.ImageResources.ColorSwatchHue;
                            UserInterface.ImageOperations.IncrementHue(bitmap, curHue);
                            // Color.Transparent means no background; any other color is applied to
                            // every swatch.
                            if (backColor != Color.Transparent)
                                UserInterface.ImageOperations.ApplyBackground(bitmap, backColor);
                            imageList.Images.Add(bitmap);
                        }
                    }
                    return imageList;
                }
            }
        }
    }
}
