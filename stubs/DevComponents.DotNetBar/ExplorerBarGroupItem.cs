// Stand-in for DevComponents.DotNetBar.ExplorerBarGroupItem (ribbon suite, no registry serves it): a group of an
// explorer bar: a title over its items, which show while the group is expanded; a click on the title (when the
// header expands) opens or closes it.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ExplorerBarGroupItem : ImageItem
    {
        private const int TitleHeight = 24;

        public ExplorerBarGroupItem() { }

        public ExplorerBarGroupItem(string name, string text) : base(name, text) { }

        internal override bool IsContainer => true;

        public ElementStyle BackStyle { get; } = new ElementStyle();

        public ElementStyle TitleStyle { get; } = new ElementStyle();

        public ElementStyle TitleHotStyle { get; } = new ElementStyle();

        public eExplorerBarStockStyle StockStyle { get; set; }

        public bool XPSpecialGroup { get; set; }

        public bool AutoExpand { get; set; } = true;

        public bool DropShadow { get; set; } = true;

        public bool HeaderExpands { get; set; } = true;

        public bool ExpandButtonVisible { get; set; } = true;

        public Color ExpandBackColor { get; set; } = Color.Empty;

        public Color ExpandBorderColor { get; set; } = Color.Empty;

        public Color ExpandForeColor { get; set; } = Color.Empty;

        public Color ExpandHotBackColor { get; set; } = Color.Empty;

        public Color ExpandHotBorderColor { get; set; } = Color.Empty;

        public Color ExpandHotForeColor { get; set; } = Color.Empty;

        private Rectangle TitleBounds => new Rectangle(LeftInternal, TopInternal, WidthInternal, TitleHeight);

        /// <summary>The title, then (when expanded) the visible items one under the other.</summary>
        public override void RecalcSize()
        {
            int width = (ContainerControl as Control)?.ClientSize.Width ?? 150;
            int y = TopInternal + TitleHeight;
            foreach (BaseItem item in SubItems)
            {
                if (item == null || !item.Visible || !Expanded) continue;
                item.RecalcSize();
                item.LeftInternal = LeftInternal + 4;
                item.TopInternal = y;
                y += item.HeightInternal;
            }
            WidthInternal = width;
            HeightInternal = y - TopInternal;
        }

        public override void InternalMouseUp(MouseEventArgs e)
        {
            if (HeaderExpands && TitleBounds.Contains(e.Location))
            {
                Expanded = !Expanded;
                (ContainerControl as ItemControl)?.RecalcLayout();
            }
            base.InternalMouseUp(e);
        }

        public override void Paint(ItemPaintArgs p)
        {
            BackStyle.Paint(p.Graphics, DisplayRectangle);
            TitleStyle.Paint(p.Graphics, TitleBounds);
            ItemPainter.DrawText(p.Graphics, Text, p.Font, TitleStyle.TextColor, TitleBounds, Enabled);
            if (Expanded) ItemPainter.Paint(SubItems, p);
        }
    }
}
