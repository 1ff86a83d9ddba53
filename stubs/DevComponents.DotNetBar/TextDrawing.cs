// Stand-in for DevComponents.DotNetBar.TextDrawing (ribbon suite, no registry serves it): draws a string in a
// rectangle with the suite's text format flags, through Windows Forms' TextRenderer.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public static class TextDrawing
    {
        public static void DrawString(Graphics g, string text, Font font, Color color, Rectangle bounds, eTextFormat format)
        {
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.Left;
            if ((format & eTextFormat.NoClipping) != 0) flags |= TextFormatFlags.NoClipping;
            if ((format & eTextFormat.NoPrefix) != 0) flags |= TextFormatFlags.NoPrefix;
            TextRenderer.DrawText(g, text, font, bounds, color, flags);
        }
    }
}
