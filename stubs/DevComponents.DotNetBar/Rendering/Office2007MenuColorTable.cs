// Stand-in for DevComponents.DotNetBar.Rendering.Office2007MenuColorTable (ribbon suite, no registry serves it): the colors of a menu.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007MenuColorTable
    {
        public LinearGradientColorTable Background { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable Side { get; set; } = new LinearGradientColorTable();
    }
}
