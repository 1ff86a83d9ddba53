// Stand-in for DevComponents.DotNetBar.Rendering.Office2007RibbonBarColorTable (ribbon suite, no registry serves it): the colors of a ribbon bar in each of its states.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007RibbonBarColorTable
    {
        public Office2007RibbonBarStateColorTable Default { get; set; } = new Office2007RibbonBarStateColorTable();

        public Office2007RibbonBarStateColorTable MouseOver { get; set; } = new Office2007RibbonBarStateColorTable();

        public Office2007RibbonBarStateColorTable Expanded { get; set; } = new Office2007RibbonBarStateColorTable();
    }
}
