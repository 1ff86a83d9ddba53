// Stand-in for DevComponents.DotNetBar.Controls.GroupPanel (ribbon suite, no registry serves it): a panel that paints
// its element style and shows its text as a title.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class GroupPanel : PanelControl
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!string.IsNullOrEmpty(Text))
            {
                TextRenderer.DrawText(e.Graphics, Text, Font, new Point(Style.PaddingLeft + 2, 2), Style.TextColor.IsEmpty ? ForeColor : Style.TextColor);
            }
        }
    }
}
