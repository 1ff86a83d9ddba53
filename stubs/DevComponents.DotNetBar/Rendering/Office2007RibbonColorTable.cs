// Stand-in for DevComponents.DotNetBar.Rendering.Office2007RibbonColorTable (ribbon suite, no registry serves it): the colors of the ribbon.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007RibbonColorTable
    {
        public LinearGradientColorTable PanelTopBackground { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable PanelBottomBackground { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable TabsBackground { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable OuterBorder { get; set; } = new LinearGradientColorTable();
    }
}
