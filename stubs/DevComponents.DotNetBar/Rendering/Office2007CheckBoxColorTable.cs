// Stand-in for DevComponents.DotNetBar.Rendering.Office2007CheckBoxColorTable (ribbon suite, no registry serves it): the colors of a check box item in each of its states.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007CheckBoxColorTable
    {
        public Office2007CheckBoxStateColorTable Default { get; set; } = new Office2007CheckBoxStateColorTable();

        public Office2007CheckBoxStateColorTable MouseOver { get; set; } = new Office2007CheckBoxStateColorTable();

        public Office2007CheckBoxStateColorTable Pressed { get; set; } = new Office2007CheckBoxStateColorTable();

        public Office2007CheckBoxStateColorTable Disabled { get; set; } = new Office2007CheckBoxStateColorTable();
    }
}
