// Stand-in for DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters (ribbon suite, no registry
// serves it): the two colors (canvas and base) a color scheme is made from.
using System.Drawing;

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    public struct MetroColorGeneratorParameters
    {
        public static readonly MetroColorGeneratorParameters Office2016Blue =
            new MetroColorGeneratorParameters(Color.White, Color.FromArgb(43, 87, 154));

        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor)
        {
            CanvasColor = canvasColor;
            BaseColor = baseColor;
        }

        public Color CanvasColor { get; set; }

        public Color BaseColor { get; set; }
    }
}
