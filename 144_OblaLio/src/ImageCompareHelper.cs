/*
 * Builds on-screen image comparisons. CreateCompositeImage stacks a checkerboard, the actual or
 * expected image, an optional white dimming layer, the difference image in comparison mode, and a
 * dashed box around the pixels the difference image marks. UpdateCompositeImage picks a zoom,
 * shows the result in a PictureBox and scrolls its panel toward that box. The caller owns the
 * cached highlight rectangle, passed by ref and kept in unzoomed pixel coordinates, so one scan of
 * the difference image serves every later zoom or mode change. Other helpers load a bitmap without
 * holding its file open and copy fully transparent pixels from an expected image file into an
 * actual one.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace OblaLio
{
    static class ImageCompareHelper
    {
        /// <summary>
        /// Finds the smallest box around every pixel with nonzero alpha, reading one pixel at a
        /// time through GetPixel.
        /// </summary>
        private static Rectangle? GetHighlightRectangle(Bitmap difference)
        {
            // Minimums start at int.MaxValue and maximums at 0, so the first marked pixel sets all
            // four bounds.
            int minX = int.MaxValue;
            int maxX = 0;
            int minY = int.MaxValue;
            int maxY = 0;

            bool anyPixelsDifferent = false;
            for (int x = 0; x < difference.Width; x++)
            {
                for (int y = 0; y < difference.Height; y++)
                {
                    if (difference.GetPixel(x, y).A > 0)
                    {
                        minX = Math.Min(minX, x);
                        maxX = Math.Max(maxX, x);
                        minY = Math.Min(minY, y);
                        maxY = Math.Max(maxY, y);
                        anyPixelsDifferent = true;
                    }
                }
            }

            // The bounds stay at their start values when no pixel is marked, so null is returned
            // instead of a box.
            if (!anyPixelsDifferent)
                return null;

            return new Rectangle(minX, minY, maxX - minX, maxY - minY);
        }

        /// <summary>
        /// Finds the same box as GetHighlightRectangle, but copies the locked pixel memory into a
        /// byte array once and scans that array.
        /// </summary>
        public static Rectangle? GetHighlightRectangleFast(Bitmap bitmap)
        {
            BitmapData bmpData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, bitmap.PixelFormat);
            byte bitsPerPixel = GetBitsPerPixel(bmpData.PixelFormat);
            int size = bmpData.Stride * bmpData.Height;

            byte[] rgbValues = new byte[size];
            // Stride can exceed Width times bytes per pixel because rows may be padded, so the
            // buffer holds Stride times Height bytes.
            Marshal.Copy(bmpData.Scan0, rgbValues, 0, size);

            int minX = int.MaxValue;
            int maxX = 0;
            int minY = int.MaxValue;
            int maxY = 0;
            bool anyPixelsDifferent = false;

            for (int i = 0; i < bitmap.Height; i++)
            {
                for (int j = 0; j < bitmap.Width; j++)
                {
                    int pixelIndex = (i * bmpData.Stride) + (j * bitsPerPixel / 8);
                    if (rgbValues[pixelIndex + 3] > 0)
                    {
                        minX = Math.Min(minX, j);
                        maxX = Math.Max(maxX, j);
                        minY = Math.Min(minY, i);
                        maxY = Math.Max(maxY, i);
                        anyPixelsDifferent = true;
                    }
                }
            }

            // The buffer is written back before unlocking because the bits were locked ReadWrite.
            Marshal.Copy(rgbValues, 0, bmpData.Scan0, rgbValues.Length);
            bitmap.UnlockBits(bmpData);

            if (!anyPixelsDifferent)
                return null;

            return new Rectangle(minX, minY, maxX - minX, maxY - minY);
        }

        private static byte GetBitsPerPixel(PixelFormat pixelFormat)
        {
            return pixelFormat == PixelFormat.Format32bppArgb ? (byte)32 : (byte)1;
        }

        /// <summary>
        /// Returns null when actual is null or when the zoomed bitmap can't be created. For
        /// example, a zoom that rounds a side down to 0 pixels makes the Bitmap constructor throw.
        /// </summary>
        public static Bitmap CreateCompositeImage(Bitmap actual, Bitmap expected, Bitmap difference, DisplayMode mode, bool dim, bool highlight, double zoomFactor, ref Rectangle? cachedHighlightRect)
        {
            if (actual == null)
                return null;

            int width = actual.Width;
            int height = actual.Height;
            bool showDifference = mode == DisplayMode.Comparison;

            int zoomedWidth = (int)(width * zoomFactor);
            int zoomedHeight = (int)(height * zoomFactor);

            Bitmap bitmap;
            try
            {
                bitmap = new Bitmap(zoomedWidth, zoomedHeight, PixelFormat.Format32bppPArgb);
            }
            catch (Exception)
            {
                return null;
            }

            Graphics graphics = Graphics.FromImage(bitmap);
            // The checkerboard fills the whole canvas so transparent regions in the drawn images
            // stay visible.
            using (Brush brush = new TextureBrush(Properties.ImageResources.Checkerboard))
                graphics.FillRectangle(brush, 0, 0, zoomedWidth, zoomedHeight);

            // Nearest-neighbor scaling keeps each source pixel as a sharp block when zoomed in, so
            // single differing pixels stay distinct.
            graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            Rectangle destinationRectangle = new Rectangle(0, 0, zoomedWidth, zoomedHeight);
            switch (mode)
            {
                case DisplayMode.Actual:
                case DisplayMode.Comparison:
                    graphics.DrawImage(actual, destinationRectangle, 0, 0, width, height, GraphicsUnit.Pixel);
                    break;
                case DisplayMode.Expected:
                    graphics.DrawImage(expected, destinationRectangle, 0, 0, width, height, GraphicsUnit.Pixel);
                    break;
            }

            if (dim)
            {
                // Near-opaque white (alpha 230) fades the base image so the difference layer drawn
                // next stands out.
                using (Brush brush = new SolidBrush(Color.FromArgb(230, Color.White)))
                    graphics.FillRectangle(brush, 0, 0, zoomedWidth, zoomedHeight);
            }

            if (showDifference)
                graphics.DrawImage(difference, 0, 0, zoomedWidth, zoomedHeight);

            if (highlight)
            {
                // The rectangle is computed only once per cache and then shared through the ref
                // parameter.
                if (!cachedHighlightRect.HasValue)
                    cachedHighlightRect = GetHighlightRectangleFast(difference);

                if (cachedHighlightRect.HasValue)
                {
                    int extraPixels = 15;
                    // The cached rectangle is in source pixels. For example, (10,20,30,40) at zoom
                    // 2 becomes (20,40,60,80), and inflating it by 15 on each side gives
                    // (5,25,90,110).
                    Rectangle zoomedCachedRectangle = new Rectangle((int)(cachedHighlightRect.Value.X * zoomFactor), (int)(cachedHighlightRect.Value.Y * zoomFactor), (int)(cachedHighlightRect.Value.Width * zoomFactor), (int)(cachedHighlightRect.Value.Height * zoomFactor));
                    zoomedCachedRectangle.Inflate(extraPixels, extraPixels);

                    // If the box is within 15 pixels of the left edge, inflating makes X negative.
                    // X=-12 becomes X=0 and the width shrinks by 12, so the right edge doesn't
                    // move.
                    if (zoomedCachedRectangle.Left < 0)
                    {
                        int delta = -zoomedCachedRectangle.Left;
                        zoomedCachedRectangle.X = 0;
                        zoomedCachedRectangle.Width -= delta;
                    }

                    if (zoomedCachedRectangle.Top < 0)
                    {
                        int delta = -zoomedCachedRectangle.Top;
                        zoomedCachedRectangle.Y = 0;
                        zoomedCachedRectangle.Height -= delta;
                    }

                    Color color = Color.FromArgb(210, 0, 0);

                    // A fill at alpha 5 barely tints the area; the dashed red outline below is
                    // what marks it.
                    using (Brush brush = new SolidBrush(Color.FromArgb(5, color)))
                        graphics.FillRectangle(brush, zoomedCachedRectangle);

                    using (Pen pen = new Pen(Color.FromArgb(255, color), 1.0f))
                    {
                        pen.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
                        pen.DashPattern = new float[] { 4, 2 };
                        graphics.DrawRectangle(pen, zoomedCachedRectangle);
                    }
                }
            }

            graphics.Dispose();

            return bitmap;
        }

        /// <summary>
        /// With no requested zoom, an image wider than the panel is scaled to fit its client width,
        /// so 2000 pixels in a 1000-pixel client area gives 0.5. Narrower images are shown at 1.
        /// </summary>
        public static void UpdateCompositeImage(Bitmap actual, Bitmap expected, Bitmap difference, DisplayMode mode, bool dim, bool highlight, double? requestedZoomFactor, System.Windows.Forms.Panel panel, PictureBox pictureBox, ref Rectangle? cachedHighlightRect)
        {
            if (actual == null)
                return;

            int width = actual.Width;
            double userZoomFactor;
            if (!requestedZoomFactor.HasValue)
            {
                if (width > panel.Width)
                {
                    userZoomFactor = panel.ClientRectangle.Width / (double)width;
                }
                else
                {
                    userZoomFactor = 1;
                }
            }
            else
            {
                userZoomFactor = requestedZoomFactor.Value;
            }

            Bitmap bitmap = CreateCompositeImage(actual, expected, difference, mode, dim, highlight, userZoomFactor, ref cachedHighlightRect);

            // When no composite is produced, the old image is disposed and cleared so the stale
            // picture isn't left on screen.
            if (bitmap == null)
            {
                if (pictureBox.Image != null)
                    pictureBox.Image.Dispose();
                pictureBox.Image = null;
                return;
            }

            // Scrolling resets to the top left before the image is swapped, so a smaller new image
            // doesn't start at an old offset.
            panel.HorizontalScroll.Value = 0;
            panel.VerticalScroll.Value = 0;

            // The previous bitmap is disposed before it is replaced, which releases its GDI+
            // resources.
            if (pictureBox.Image != null)
                pictureBox.Image.Dispose();
            pictureBox.Image = bitmap;

            // Only zoom levels above 1 center the view on the highlight. For rectangle
            // (100,50,20,10) at zoom 2, the center is (220,110), and with a LargeChange of 300 the
            // horizontal offset is max(0, 220-150) = 70.
            if (userZoomFactor > 1 && cachedHighlightRect.HasValue)
            {
                int x = (int)(userZoomFactor * (cachedHighlightRect.Value.Left + cachedHighlightRect.Value.Width / 2));
                int y = (int)(userZoomFactor * (cachedHighlightRect.Value.Top + cachedHighlightRect.Value.Height / 2));

                int horizontalScrollOffset = Math.Max(0, x - panel.HorizontalScroll.LargeChange / 2);
                int verticalScrollOffset = Math.Max(0, y - panel.VerticalScroll.LargeChange / 2);

                panel.HorizontalScroll.Value = horizontalScrollOffset;
                panel.VerticalScroll.Value = verticalScrollOffset;
                panel.VerticalScroll.Value = verticalScrollOffset;
            }
        }

        /// <summary>
        /// The file is copied into memory and its stream is closed at once, so the file can be
        /// overwritten while the bitmap is in use. A bitmap built from a stream needs that stream
        /// for its whole lifetime, so the memory stream is left open.
        /// </summary>
        public static Bitmap OpenBitmapWithoutLockingFile(string filename)
        {
            var memoryStream = new System.IO.MemoryStream();
            using (var fileStream = System.IO.File.OpenRead(filename))
            {
                fileStream.CopyTo(memoryStream);
            }
            return new Bitmap(memoryStream);
        }

        /// <summary>
        /// Any pixel that is fully transparent in the expected image becomes transparent in the
        /// actual image, over the area both images share.
        /// </summary>
        public static void TransferTransparentPixels(string expectedPath, string actualPath)
        {
            Bitmap expectedBitmap = new Bitmap(expectedPath);
            Bitmap actualBitmap = new Bitmap(actualPath);

            for (int i = 0; i < Math.Min(expectedBitmap.Height, actualBitmap.Height); i++)
            {
                for (int j = 0; j < Math.Min(expectedBitmap.Width, actualBitmap.Width); j++)
                {
                    Color expectedPixel = expectedBitmap.GetPixel(j, i);

                    if (expectedPixel.A == 0)
                    {
                        actualBitmap.SetPixel(j, i, Color.Transparent);
                    }
                }
            }

            // A bitmap loaded from a path keeps that file locked until disposed, so the result is
            // saved to a temporary file first. After both bitmaps are disposed, the temporary file
            // is copied over actualPath and then deleted.
            string tempDirectory = Environment.GetEnvironmentVariable("TEMP");
            string randomFilename = System.IO.Path.GetRandomFileName();
            string tempFilename = System.IO.Path.Combine(tempDirectory, randomFilename);
            actualBitmap.Save(tempFilename, ImageFormat.Png);

            expectedBitmap.Dispose();
            actualBitmap.Dispose();

            System.IO.File.Copy(tempFilename, actualPath, true);
            System.IO.File.Delete(tempFilename);
        }
    }
}
