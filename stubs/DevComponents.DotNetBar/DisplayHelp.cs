// Stand-in for DevComponents.DotNetBar.DisplayHelp (ribbon suite, no registry serves it): outlines a path with a
// gradient pen and a rectangle with a plain pen.
using System.Drawing;
using System.Drawing.Drawing2D;
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
    public static class DisplayHelp
    {
        /// <summary>Draws the path's outline with the table's colors (a plain color when it has no end color).</summary>
        public static void DrawGradientPath(Graphics g, GraphicsPath path, Rectangle bounds, LinearGradientColorTable colorTable, int penWidth)
        {
            if (path == null || colorTable == null || colorTable.IsEmpty || bounds.Width <= 0 || bounds.Height <= 0) return;
            if (colorTable.End.IsEmpty)
            {
                using (Pen pen = new Pen(colorTable.Start, penWidth))
                    g.DrawPath(pen, path);
                return;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(bounds, colorTable.Start, colorTable.End, colorTable.GradientAngle))
            using (Pen pen = new Pen(brush, penWidth))
                g.DrawPath(pen, path);
        }

        public static void DrawRectangle(Graphics g, Color color, Rectangle r)
        {
            using (Pen pen = new Pen(color, 1))
                g.DrawRectangle(pen, r);
        }
    }
}
