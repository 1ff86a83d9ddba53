/*
 * Blends two colours channel by channel and defines a plain holder for a set of menu colours.
 */
using System.Drawing;

namespace OblaLio
{
    public static class ColorHelper
    {
        public static Color BlendColors(Color firstColor, Color secondColor, int proportion)
        {
            // proportion is the weight of firstColor out of 255. 255 gives firstColor and 0 gives
            // secondColor; 128 between white and black gives 128 per channel. Values outside 0–255
            // can push a channel out of range, which Color.FromArgb rejects.
            int secondProportion = 255 - proportion;

            int r = (proportion * firstColor.R + secondProportion * secondColor.R) / 255;
            int g = (proportion * firstColor.G + secondProportion * secondColor.G) / 255;
            int b = (proportion * firstColor.B + secondProportion * secondColor.B) / 255;

            return Color.FromArgb(firstColor.A, r, g, b);
        }

        public struct MenuColors
        {
            public Color Background { get; set; }
            public Color Text { get; set; }
            public Color DisabledText { get; set; }
            public Color HighlightBackground { get; set; }
            public Color HighlightOutline { get; set; }
            public Color Separator { get; set; }
        }
    }
}
