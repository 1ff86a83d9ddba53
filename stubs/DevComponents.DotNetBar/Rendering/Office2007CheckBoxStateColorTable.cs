// Stand-in for DevComponents.DotNetBar.Rendering.Office2007CheckBoxStateColorTable (ribbon suite, no registry serves it): the colors of a check box item in one state.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007CheckBoxStateColorTable
    {
        public Color CheckBorder { get; set; } = Color.Empty;

        public Color CheckInnerBorder { get; set; } = Color.Empty;

        public LinearGradientColorTable CheckSign { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable CheckInnerBackground { get; set; } = new LinearGradientColorTable();

        public Color Text { get; set; } = Color.Empty;
    }
}
