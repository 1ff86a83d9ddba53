// Stand-in for DevComponents.DotNetBar.Rendering.Office2007FormColorTable (ribbon suite, no registry serves it): the colors of a form.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007FormColorTable
    {
        public Office2007FormStateColorTable Active { get; set; } = new Office2007FormStateColorTable();

        public Office2007FormStateColorTable Inactive { get; set; } = new Office2007FormStateColorTable();

        public Color BackColor { get; set; } = Color.Empty;

        public Color TextColor { get; set; } = Color.Empty;
    }
}
