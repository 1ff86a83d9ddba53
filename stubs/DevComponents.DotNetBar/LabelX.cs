// Stand-in for DevComponents.DotNetBar.LabelX (ribbon suite, no registry serves it): a label whose text may hold a
// link (<a href="...">text</a>): it shows the text without the tags, and a click on it raises MarkupLinkClick with
// the link's address.
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class LabelX : Label
    {
        private static readonly Regex Link = new Regex("<a\\s+href\\s*=\\s*[\"']?([^\"'>\\s]*)[\"']?\\s*>", RegexOptions.IgnoreCase);

        public event MarkupLinkClickEventHandler MarkupLinkClick;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public int PaddingLeft
        {
            get => Padding.Left;
            set => Padding = new Padding(value, Padding.Top, Padding.Right, Padding.Bottom);
        }

        public int PaddingRight
        {
            get => Padding.Right;
            set => Padding = new Padding(Padding.Left, Padding.Top, value, Padding.Bottom);
        }

        public int PaddingTop
        {
            get => Padding.Top;
            set => Padding = new Padding(Padding.Left, value, Padding.Right, Padding.Bottom);
        }

        public void RecalcLayout()
        {
            PerformLayout();
            Invalidate();
        }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            Match m = Link.Match(Text ?? "");
            if (m.Success) OnMarkupLinkClick(new MarkupLinkClickEventArgs(Regex.Replace(m.Value, "<a\\s+|>", ""), m.Groups[1].Value));
        }

        protected virtual void OnMarkupLinkClick(MarkupLinkClickEventArgs e)
        {
            MarkupLinkClick?.Invoke(this, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            BackgroundStyle.Paint(e.Graphics, ClientRectangle);
            Rectangle r = Rectangle.FromLTRB(Padding.Left, Padding.Top, Width - Padding.Right, Height - Padding.Bottom);
            TextRenderer.DrawText(e.Graphics, Regex.Replace(Text ?? "", "<[^>]*>", ""), Font, r, Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.WordBreak | TextFormatFlags.Left);
        }
    }
}
