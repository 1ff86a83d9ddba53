// Stand-in for DevComponents.DotNetBar.Rendering.Office2007SuperTooltipColorTable (ribbon suite, no registry serves it): the colors of a rich tooltip.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007SuperTooltipColorTable
    {
        public LinearGradientColorTable BackgroundColors { get; set; } = new LinearGradientColorTable();

        public Color TextColor { get; set; } = Color.Empty;
    }
}
