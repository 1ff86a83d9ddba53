// Stand-in for DevComponents.DotNetBar.Rendering.Office2007ComboBoxColorTable (ribbon suite, no registry serves it): the colors of a combo box in each of its states.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007ComboBoxColorTable
    {
        public Office2007ComboBoxStateColorTable Default { get; set; } = new Office2007ComboBoxStateColorTable();

        public Office2007ComboBoxStateColorTable DefaultStandalone { get; set; } = new Office2007ComboBoxStateColorTable();

        public Office2007ComboBoxStateColorTable MouseOver { get; set; } = new Office2007ComboBoxStateColorTable();

        public Office2007ComboBoxStateColorTable DroppedDown { get; set; } = new Office2007ComboBoxStateColorTable();
    }
}
