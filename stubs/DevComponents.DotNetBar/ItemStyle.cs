// Stand-in for DevComponents.DotNetBar.ItemStyle (ribbon suite, no registry serves it): the style of a panel: two
// background colors and a gradient angle, text and border colors, border kind and sides, text alignment.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ItemStyle
    {
        public ColorEx BackColor1 { get; } = new ColorEx();

        public ColorEx BackColor2 { get; } = new ColorEx();

        public ColorEx ForeColor { get; } = new ColorEx();

        public ColorEx BorderColor { get; } = new ColorEx();

        public int GradientAngle { get; set; } = 90;

        public eBorderType Border { get; set; }

        public eBorderSide BorderSide { get; set; } = eBorderSide.All;

        public int BorderWidth { get; set; } = 1;

        public StringAlignment Alignment { get; set; } = StringAlignment.Near;

        public Font Font { get; set; }

        public int MarginLeft { get; set; }
    }
}
