// Stand-in for DevComponents.DotNetBar.Rendering.Office2007QuickAccessToolbarColorTable (ribbon suite, no registry serves it): the colors of the quick access toolbar.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007QuickAccessToolbarColorTable
    {
        public Color QatCustomizeMenuLabelBackground { get; set; } = Color.Empty;

        public Color QatCustomizeMenuLabelText { get; set; } = Color.Empty;
    }
}
