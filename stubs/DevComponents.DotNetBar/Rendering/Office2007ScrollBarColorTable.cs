// Stand-in for DevComponents.DotNetBar.Rendering.Office2007ScrollBarColorTable (ribbon suite, no registry serves it): the colors of a scroll bar in each of its states.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007ScrollBarColorTable
    {
        public Office2007ScrollBarStateColorTable Default { get; set; } = new Office2007ScrollBarStateColorTable();

        public Office2007ScrollBarStateColorTable MouseOver { get; set; } = new Office2007ScrollBarStateColorTable();

        public Office2007ScrollBarStateColorTable MouseOverControl { get; set; } = new Office2007ScrollBarStateColorTable();

        public Office2007ScrollBarStateColorTable Pressed { get; set; } = new Office2007ScrollBarStateColorTable();

        public Office2007ScrollBarStateColorTable Disabled { get; set; } = new Office2007ScrollBarStateColorTable();
    }
}
