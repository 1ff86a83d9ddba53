// Stand-in for DevComponents.DotNetBar.ColorEx (ribbon suite, no registry serves it): a color given directly or as a
// part of the color scheme, with its alpha.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ColorEx
    {
        public Color Color { get; set; } = Color.Empty;

        public eColorSchemePart ColorSchemePart { get; set; }

        public byte Alpha { get; set; } = 255;

        /// <summary>The color to paint with: the given color, else the scheme's part, with the alpha applied.</summary>
        public Color GetColor(ColorScheme scheme)
        {
            Color c = !Color.IsEmpty ? Color : scheme?.GetColor(ColorSchemePart) ?? Color.Empty;
            return c.IsEmpty ? c : Color.FromArgb(Alpha, c);
        }
    }
}
