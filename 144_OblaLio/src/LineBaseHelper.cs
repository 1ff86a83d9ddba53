using System.Drawing;

namespace OblaLio
{
    /// <summary>
    /// Draws the samples of line styles that the line style pickers show.
    /// </summary>
    internal static class LineBaseHelper
    {
        /// <summary>
        /// A sample of a line style: a horizontal line across the image, <paramref name="margin"/> pixels clear at each
        /// end, drawn with the 32-pixel dash pattern (bit i set when pixel i is drawn; -1 solid). The line is
        /// <paramref name="lineWeight"/> pixels thick (at least 1), in <paramref name="lineColor"/> (the text colour when
        /// null), on a transparent background or on <paramref name="backColor"/> (the window colour when null).
        /// <paramref name="text"/>, when given, is written after the line in <paramref name="font"/> (the menu font when
        /// null) and <paramref name="textColor"/>; <paramref name="borderColor"/>, when given, frames the image, and a
        /// selected sample is framed in the highlight colour. The system style id, when given, is the style's own: its
        /// pattern is the one drawn when <paramref name="pixelPattern"/> is 0.
        /// </summary>
        public static Bitmap GetLineImage(ILineStyle lineStyle, SystemLineStyleId systemStyleId, int pixelPattern, float lineWeight,
            Color? lineColor, int margin, bool transparent, Size size, Color? backColor, Color? borderColor, Font font, string text,
            Color? textColor, bool selected)
        {
            if (pixelPattern == 0 && systemStyleId != null && lineStyle != null)
                pixelPattern = LineStyle.GetLineStylePatternPreview(lineStyle);
            var bitmap = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(lineColor ?? SystemColors.ControlText))
            {
                if (!transparent)
                    g.Clear(backColor ?? SystemColors.Window);
                int thickness = System.Math.Max(1, (int)System.Math.Round(lineWeight));
                int lineEnd = size.Width - margin;
                if (!string.IsNullOrEmpty(text))
                {
                    Font textFont = font ?? SystemFonts.MenuFont;
                    SizeF textSize = g.MeasureString(text, textFont);
                    lineEnd = System.Math.Max(margin, lineEnd - (int)textSize.Width);
                    using (var textBrush = new SolidBrush(textColor ?? SystemColors.ControlText))
                        g.DrawString(text, textFont, textBrush, lineEnd, (size.Height - textSize.Height) / 2);
                }
                int top = (size.Height - thickness) / 2;
                for (int x = margin; x < lineEnd; x++)
                {
                    if (((pixelPattern >> ((x - margin) % 32)) & 1) != 0)
                        g.FillRectangle(brush, x, top, 1, thickness);
                }
                Color? frame = selected ? SystemColors.Highlight : borderColor;
                if (frame.HasValue)
                {
                    using (var pen = new Pen(frame.Value))
                        g.DrawRectangle(pen, 0, 0, size.Width - 1, size.Height - 1);
                }
            }
            return bitmap;
        }
    }
}
