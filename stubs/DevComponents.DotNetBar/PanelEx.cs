// Stand-in for DevComponents.DotNetBar.PanelEx (ribbon suite, no registry serves it): a panel that paints its style:
// a two-color gradient background, a border on the chosen sides and its text, colors taken from its color scheme
// where the style names a scheme part.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class PanelEx : System.Windows.Forms.Panel
    {
        public PanelEx()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public ItemStyle Style { get; } = new ItemStyle();

        public ColorScheme ColorScheme { get; set; } = new ColorScheme();

        public eDotNetBarStyle ColorSchemeStyle { get; set; } = eDotNetBarStyle.StyleManagerControlled;

        public Color CanvasColor { get; set; } = SystemColors.Control;

        public Color DisabledBackColor { get; set; } = Color.Empty;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = ClientRectangle;
            if (r.Width <= 0 || r.Height <= 0) return;
            Color back1 = Enabled || DisabledBackColor.IsEmpty ? Style.BackColor1.GetColor(ColorScheme) : DisabledBackColor;
            Color back2 = Style.BackColor2.GetColor(ColorScheme);
            if (!back1.IsEmpty)
            {
                if (!back2.IsEmpty && Enabled)
                {
                    using (var brush = new LinearGradientBrush(r, back1, back2, Style.GradientAngle)) e.Graphics.FillRectangle(brush, r);
                }
                else
                {
                    using (var brush = new SolidBrush(back1)) e.Graphics.FillRectangle(brush, r);
                }
            }
            Color border = Style.BorderColor.GetColor(ColorScheme);
            if (Style.Border != eBorderType.None && !border.IsEmpty)
            {
                using (var pen = new Pen(border, Style.BorderWidth))
                {
                    eBorderSide sides = Style.BorderSide;
                    if ((sides & eBorderSide.Top) != 0) e.Graphics.DrawLine(pen, r.Left, r.Top, r.Right - 1, r.Top);
                    if ((sides & eBorderSide.Bottom) != 0) e.Graphics.DrawLine(pen, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
                    if ((sides & eBorderSide.Left) != 0) e.Graphics.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom - 1);
                    if ((sides & eBorderSide.Right) != 0) e.Graphics.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                }
            }
            if (!string.IsNullOrEmpty(Text))
            {
                Color fore = Style.ForeColor.GetColor(ColorScheme);
                TextRenderer.DrawText(e.Graphics, Text, Style.Font ?? Font, r, fore.IsEmpty ? ForeColor : fore,
                    TextFormatFlags.VerticalCenter | (Style.Alignment == StringAlignment.Center ? TextFormatFlags.HorizontalCenter
                        : Style.Alignment == StringAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left));
            }
        }
    }
}
