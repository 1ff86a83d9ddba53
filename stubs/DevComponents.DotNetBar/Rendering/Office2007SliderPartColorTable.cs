// Stand-in for DevComponents.DotNetBar.Rendering.Office2007SliderPartColorTable (ribbon suite, no registry serves it): the colors of a slider part in each of its states.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007SliderPartColorTable
    {
        public Office2007SliderStateColorTable Default { get; set; } = new Office2007SliderStateColorTable();

        public Office2007SliderStateColorTable MouseOver { get; set; } = new Office2007SliderStateColorTable();

        public Office2007SliderStateColorTable Pressed { get; set; } = new Office2007SliderStateColorTable();
    }
}
