// Stand-in for DevComponents.DotNetBar.BackgroundColorBlend (ribbon suite, no registry serves it): one stop of a
// background color blend: a color and its position (0 to 1).
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class BackgroundColorBlend
    {
        public BackgroundColorBlend() { }

        public BackgroundColorBlend(Color color, float position)
        {
            Color = color;
            Position = position;
        }

        public Color Color { get; set; } = Color.Empty;

        public float Position { get; set; }
    }
}
