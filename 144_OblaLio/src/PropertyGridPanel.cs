using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// The property grid of the properties panel: it shows the property lists of the active tool or
    /// the selection, with their categories expanded or collapsed as each list asks.
    /// </summary>
    public class PropertyGridPanel : PropertyGrid
    {
        ICollection<ICommonProperties> commonProxies = new List<ICommonProperties>();

        /// <summary>
        /// Whether the properties of the Debug category are shown.
        /// </summary>
        public static bool ShowDebugProperties { get; set; }

        public ICollection<ICommonProperties> CommonProxies
        {
            get { return commonProxies; }
        }

        public void SetSelectedObjects(object[] objects, ICollection<ICommonProperties> commonProxies)
        {
            this.commonProxies = commonProxies ?? new List<ICommonProperties>();
            SelectedObjects = objects ?? new object[0];
        }

        public void RefreshPropertyGrid()
        {
            Refresh();
        }

        /// <summary>
        /// Expands each category, or collapses it when a shown property list asks for that category
        /// collapsed.
        /// </summary>
        public void ToggleGridItems()
        {
            GridItem root = GetRoot();
            if (root == null)
                return;

            DynamicPropertyList[] lists = (SelectedObjects ?? new object[0]).OfType<DynamicPropertyList>().ToArray();
            foreach (GridItem item in root.GridItems)
            {
                if (item.GridItemType != GridItemType.Category || !item.Expandable)
                    continue;
                item.Expanded = !lists.Any(list => list.ShowCategoryCollapsed(item.Label));
            }
        }

        public bool IsScrolledToTop
        {
            get
            {
                GridItem first = GetFirstItem();
                return SelectedGridItem == null || first == null || SelectedGridItem == first;
            }
        }

        /// <summary>
        /// Selects the first row, which brings the top of the grid into view.
        /// </summary>
        public void ScrollToTop()
        {
            GridItem first = GetFirstItem();
            if (first != null)
                SelectedGridItem = first;
        }

        public void SelectItem(GridItem item)
        {
            SelectedGridItem = item;
        }

        public void UpdateColorScheme()
        {
            BackColor = SystemColors.Control;
            LineColor = SystemColors.ControlDark;
            CategoryForeColor = SystemColors.ControlText;
            ViewBackColor = SystemColors.Window;
            ViewForeColor = SystemColors.WindowText;
            HelpBackColor = SystemColors.Control;
            HelpForeColor = SystemColors.ControlText;
        }

        GridItem GetRoot()
        {
            GridItem item = SelectedGridItem;
            if (item == null)
                return null;
            while (item.Parent != null)
                item = item.Parent;
            return item;
        }

        GridItem GetFirstItem()
        {
            GridItem root = GetRoot();
            if (root == null)
                return null;
            return root.GridItems.Cast<GridItem>().FirstOrDefault();
        }
    }
}
