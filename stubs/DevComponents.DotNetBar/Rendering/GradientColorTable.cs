// Stand-in for DevComponents.DotNetBar.Rendering.GradientColorTable (ribbon suite, no registry serves it): a color, or
// two colors and the angle of a gradient between them.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class GradientColorTable
    {
        public GradientColorTable() { }

        public GradientColorTable(Color color) : this(color, Color.Empty) { }

        public GradientColorTable(Color start, Color end)
        {
            Start = start;
            End = end;
        }

        public Color Start { get; set; } = Color.Empty;

        public Color End { get; set; } = Color.Empty;

        public int GradientAngle { get; set; } = 90;
    }
}
