/*
 * Loads embedded manifest resources as images, cursors and text, and renders a text label into a
 * bitmap. The Type and object overloads look the full manifest name up in the assembly whose
 * module defines that type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace OblaLio
{
    public static class ResourceHelper
    {
        /// <summary>
        /// Public for nested type references.
        /// </summary>
        public static Image LoadImage(Type type, string resourceName)
        {
            using (Stream resource = type.Module.Assembly.GetManifestResourceStream(resourceName))
            {
                Bitmap bitmap;
                // A Bitmap built from a stream needs the stream for its whole lifetime; copying it
                // into a second Bitmap lets the stream be closed while the returned image stays
                // usable.
                using (Bitmap source = new Bitmap(resource))
                    bitmap = new Bitmap(source);
                resource.Close();
                return bitmap;
            }
        }

        public static Image LoadImage(Assembly assembly, string resourceName)
        {
            using (Stream resource = assembly.GetManifestResourceStream(resourceName))
            {
                Bitmap bitmap;
                using (Bitmap source = new Bitmap(resource))
                    bitmap = new Bitmap(source);
                resource.Close();
                return bitmap;
            }
        }

        public static Cursor LoadCursor(Type type, [Localizable(false)] string resourceName)
        {
            using (Stream resource = type.Module.Assembly.GetManifestResourceStream(resourceName))
            {
                Cursor cursor = new Cursor(resource);
                resource.Close();
                return cursor;
            }
        }

        public static Cursor LoadCursor(object obj, string resourceName)
        {
            // Uses the runtime type, so for a derived object the resource comes from the derived
            // class's assembly.
            return ResourceHelper.LoadCursor(obj.GetType(), resourceName);
        }

        public static string LoadString(object obj, string resourceName)
        {
            // A missing resource yields a null stream, so the StreamReader constructor throws.
            // Like any read failure, that error is rethrown as a plain Exception naming the
            // resource, with the original error appended as text.
            using (Stream stream = obj.GetType().Module.Assembly.GetManifestResourceStream(resourceName))
            {
                try
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        string s = reader.ReadToEnd();
                        reader.Close();
                        stream.Close();
                        return s;
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Error retrieving '" + resourceName + "' from resources\r\n" + ex);
                }

            }
        }

        /// <summary>
        /// Picks the largest font size, starting at 20 points and shrinking by 0.1, whose measured
        /// text fits in width by height. It then draws the text centred on a near-white background
        /// with a dark gray border.
        /// </summary>
        public static Image GenerateImageFromString(string text, string fontName, int width, int height)
        {
            Bitmap bmp = new Bitmap(1, 1);
            Graphics graphics = Graphics.FromImage(bmp);
            // Starting one above the bounds forces at least one pass of the loop, so font is
            // always assigned.
            int measureHeight = height + 1;
            int measureWidth = width + 1;

            Font font = null;
            float scale = 20.0f;
            while (measureWidth > width || measureHeight > height)
            {
                if (font != null) font.Dispose();
                font = new Font(fontName, scale, FontStyle.Regular);

                // Measured sizes are rounded and then reduced by one before comparing, which gives
                // a pixel of slack; for example, a measured width of 101.3 becomes 100 and passes
                // a 100-pixel limit.
                measureHeight = Convert.ToInt32(graphics.MeasureString(text, font).Height) - 1;
                measureWidth = Convert.ToInt32(graphics.MeasureString(text, font).Width) - 1;
                scale -= .1f;
            }

            graphics.Dispose();
            bmp.Dispose();
            bmp = new Bitmap(width, height);
            graphics = Graphics.FromImage(bmp);

            Rectangle outer = new Rectangle(0, 0, width, height);
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(250, 250, 250)))
                graphics.FillRectangle(brush, outer);
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            using (SolidBrush brush = new SolidBrush(Color.Black))
            {
                // Centres the measured text box; for example, width 100 and measureWidth 80 place
                // it at x 10.
                Rectangle inner = new Rectangle((outer.Width - measureWidth) / 2, (outer.Height - measureHeight) / 2, measureWidth, measureHeight);
                graphics.DrawString(text, font, brush, inner);
            }
            // DrawRectangle strokes one pixel past the rectangle's width and height, so shrinking
            // by one keeps the border inside the bitmap.
            outer = new Rectangle(0, 0, width - 1, height - 1);
            graphics.DrawRectangle(Pens.DarkGray, outer);

            if (font != null) font.Dispose();
            graphics.Dispose();

            return bmp;
        }
    }
}
