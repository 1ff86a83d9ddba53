/*
 * Paints menus and tool strips from one set of ColorHelper.MenuColors taken at construction. It
 * overrides the professional renderer for the strip background, image margin, item highlight,
 * text, separators and arrows. The strip and the image margin use the same background colour, so
 * no separate margin band appears. Enabled text and arrows still go through the base renderer, and
 * only their colour is replaced.
 */
using System.Drawing;
using System.Windows.Forms;
using OblaLio;

namespace OblaLio
{
    class CustomMenuRenderer : ToolStripProfessionalRenderer
    {
        private readonly Color bgColor;
        private readonly Color selectColor;
        private readonly Color selectOutlineColor;
        private readonly Color separatorColor;
        private readonly Color textColor;
        private readonly Color disabledTextColor;

        public CustomMenuRenderer(ColorHelper.MenuColors colors)
        {
            bgColor = colors.Background;
            selectColor = colors.HighlightBackground;
            selectOutlineColor = colors.HighlightOutline;
            separatorColor = colors.Separator;
            textColor = colors.Text;
            disabledTextColor = colors.DisabledText;
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            using (var brush = new SolidBrush(bgColor))
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            // Unselected items and selected disabled items get no paint here, so they show the
            // strip background.
            if (!e.Item.Selected)
                return;

            if (e.Item.Enabled)
            {
                var fill = new Rectangle(Point.Empty, e.Item.Size);
                using (var brush = new SolidBrush(selectColor))
                    e.Graphics.FillRectangle(brush, fill);

                // The width and height are reduced because DrawRectangle covers one pixel beyond
                // its size. For a 100x22 item, the rectangle (1,0,98,21) spans x 1 to 99 and y 0
                // to 21, which stays inside the item.
                var rect = new Rectangle(1, 0, e.Item.Size.Width - 2, e.Item.Size.Height - 1);

                using (var pen = new Pen(selectOutlineColor))
                {
                    e.Graphics.DrawRectangle(pen, rect);
                }
            }
        }

        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            using (var brush = new SolidBrush(bgColor))
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            if (!e.Item.Enabled)
            {
                // Disabled text is drawn directly in the disabled colour. The whole text
                // rectangle is passed, so the call relies on e.TextFormat for
                // vertical placement.
                TextRenderer.DrawText(e.Graphics, e.Item.Text, e.TextFont,
                    e.TextRectangle, disabledTextColor, e.TextFormat);
            }
            else
            {
                e.TextColor = textColor;
                base.OnRenderItemText(e);
            }
        }

        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            var r = new Rectangle(Point.Empty, e.Item.Size);
            using (var brush = new SolidBrush(bgColor))
            {
                // Widening by 2 on each side also covers the item's edges: a separator 100 pixels
                // wide is filled from x -2 to 102.
                r.Inflate(2, 0);
                e.Graphics.FillRectangle(brush, r);
            }

            int y = (r.Top + r.Bottom) / 2;
            // Shrinking the widened rectangle by 10 per side insets the line. For that 100-pixel
            // separator the line runs from x 8 to 92, at the vertical middle (y 3 for a height of
            // 6).
            r.Inflate(-10, 0);
            using (var pen = new Pen(separatorColor))
                e.Graphics.DrawLine(pen, r.Left, y, r.Right, y);
        }

        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            // Arrows always take the normal text colour, because no enabled check is made here.
            e.ArrowColor = textColor;
            base.OnRenderArrow(e);
        }
    }
}
