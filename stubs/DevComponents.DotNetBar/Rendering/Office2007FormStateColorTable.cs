// Stand-in for DevComponents.DotNetBar.Rendering.Office2007FormStateColorTable (ribbon suite, no registry serves it): the colors of a form while active or inactive.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007FormStateColorTable
    {
        public Color CaptionText { get; set; } = Color.Empty;

        public Color[] BorderColors { get; set; } = new Color[0];
    }
}
