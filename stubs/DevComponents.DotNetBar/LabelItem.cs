// Stand-in for DevComponents.DotNetBar.LabelItem (ribbon suite, no registry serves it): an item that shows text
// (and an image) and takes no click of its own.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class LabelItem : ImageItem
    {
        public LabelItem() { }

        public LabelItem(string name) : base(name, "") { }

        public LabelItem(string name, string text) : base(name, text) { }

        public Color ForeColor { get; set; } = Color.Empty;

        public Color BackColor { get; set; } = Color.Empty;

        public StringAlignment TextAlignment { get; set; } = StringAlignment.Near;

        public StringAlignment TextLineAlignment { get; set; } = StringAlignment.Center;

        public eBorderType BorderType { get; set; }

        public eBorderSide BorderSide { get; set; }

        public Color SingleLineColor { get; set; } = SystemColors.ControlDark;

        public bool WordWrap { get; set; }

        public Font Font { get; set; }

        public int ImageTextSpacing { get; set; }

        public int PaddingLeft { get; set; }

        public int PaddingRight { get; set; }

        public int PaddingTop { get; set; }

        public int PaddingBottom { get; set; }

        public eImagePosition ImagePosition { get; set; }

        public override void Paint(ItemPaintArgs p)
        {
            Rectangle r = DisplayRectangle;
            if (!BackColor.IsEmpty)
            {
                using (var b = new SolidBrush(BackColor)) p.Graphics.FillRectangle(b, r);
            }
            int left = r.X + PaddingLeft;
            if (Image != null)
            {
                p.Graphics.DrawImage(Image, left, r.Y + (r.Height - Image.Height) / 2, Image.Width, Image.Height);
                left += Image.Width + 2;
            }
            ItemPainter.DrawText(p.Graphics, Text, Font ?? p.Font, ForeColor, Rectangle.FromLTRB(left, r.Y + PaddingTop, r.Right - PaddingRight, r.Bottom - PaddingBottom), Enabled);
        }
    }
}
