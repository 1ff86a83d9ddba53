// Stand-in for DevComponents.DotNetBar.Rendering.Office2007SliderColorTable (ribbon suite, no registry serves it): the colors of a slider: its buttons in each state, and its track part.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007SliderColorTable
    {
        public Office2007SliderStateColorTable Default { get; set; } = new Office2007SliderStateColorTable();

        public Office2007SliderStateColorTable MouseOver { get; set; } = new Office2007SliderStateColorTable();

        public Office2007SliderStateColorTable Pressed { get; set; } = new Office2007SliderStateColorTable();

        public Office2007SliderPartColorTable TrackPart { get; set; } = new Office2007SliderPartColorTable();
    }
}
