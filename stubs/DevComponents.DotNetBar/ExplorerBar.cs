// Stand-in for DevComponents.DotNetBar.ExplorerBar (ribbon suite, no registry serves it): a bar of collapsible groups
// stacked top to bottom (see ExplorerBarGroupItem).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ExplorerBar : ItemControl, ISupportInitialize
    {
        public ExplorerBar()
        {
            LayoutOrientation = eOrientation.Vertical;
        }

        /// <summary>The groups of the bar.</summary>
        public SubItemsCollection Groups => Items;

        public ElementStyle BackStyle => BackgroundStyle;

        public ImageList GroupImages { get; set; }

        public ImageList Images { get; set; }

        public eExplorerBarStockStyle StockStyle { get; set; }

        public bool AllowUserCustomize { get; set; } = true;

        public int ContentMargin { get; set; }

        public int GroupSpacing
        {
            get => ItemSpacing;
            set => ItemSpacing = value;
        }

        public void BeginInit() => BeginUpdate();

        public void EndInit() => EndUpdate();

        /// <summary>The item that has the keyboard focus, or null.</summary>
        public BaseItem GetFocusItem() => Find(Groups);

        private static BaseItem Find(SubItemsCollection items)
        {
            foreach (BaseItem item in items)
            {
                if (item == null) continue;
                if (item.Focused) return item;
                BaseItem found = Find(item.SubItems);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Back to the stock colors: the groups' and the bar's own settings are cleared.</summary>
        public void ResetColorScheme()
        {
            BackStyle.Reset();
            foreach (BaseItem item in Groups)
            {
                if (item is ExplorerBarGroupItem group)
                {
                    group.BackStyle.Reset();
                    group.TitleStyle.Reset();
                    group.TitleHotStyle.Reset();
                }
            }
            Invalidate();
        }
    }
}
