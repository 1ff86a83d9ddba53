// Stand-in for DevComponents.DotNetBar.Rendering.Office2007ComboBoxStateColorTable (ribbon suite, no registry serves it): the colors of a combo box in one state.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007ComboBoxStateColorTable
    {
        public Color Background { get; set; } = Color.Empty;

        public Color Border { get; set; } = Color.Empty;

        public LinearGradientColorTable ExpandBackground { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable ExpandBorderInner { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable ExpandBorderOuter { get; set; } = new LinearGradientColorTable();

        public Color ExpandText { get; set; } = Color.Empty;
    }
}
