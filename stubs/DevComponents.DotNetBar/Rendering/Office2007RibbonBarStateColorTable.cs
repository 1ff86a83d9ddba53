// Stand-in for DevComponents.DotNetBar.Rendering.Office2007RibbonBarStateColorTable (ribbon suite, no registry serves it): the colors of a ribbon bar in one state.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007RibbonBarStateColorTable
    {
        public LinearGradientColorTable TopBackground { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable BottomBackground { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable OuterBorder { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable InnerBorder { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable TitleBackground { get; set; } = new LinearGradientColorTable();

        public Color TitleText { get; set; } = Color.Empty;
    }
}
