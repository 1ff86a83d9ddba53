using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio.MenuValidation
{
    /// <summary>
    /// The items a context menu shows: each named visible item (submenu items under their parent's
    /// name, as <c>parent/item</c>) with whether it is enabled. Its journal form is
    /// <c>menu|name:1,name:0,...</c> (1 enabled, 0 disabled), in the menu's order.
    /// </summary>
    public class MenuValidationInfo
    {
        private const char menuSeparator = '|';
        private const char itemSeparator = ',';
        private const char stateSeparator = ':';
        private const char levelSeparator = '/';

        private readonly List<KeyValuePair<string, bool>> items = new List<KeyValuePair<string, bool>>();

        private MenuValidationInfo()
        {
        }

        public MenuValidationInfo(MenuId menuId, ContextMenuStrip contextMenu)
        {
            MenuName = menuId.ToString();
            if (contextMenu != null)
                AddItems(contextMenu.Items, string.Empty);
        }

        /// <summary>
        /// The menu the items are of.
        /// </summary>
        public string MenuName { get; private set; }

        /// <summary>
        /// The items by name and enabled state, in the menu's order.
        /// </summary>
        public IList<KeyValuePair<string, bool>> Items
        {
            get { return items; }
        }

        private void AddItems(ToolStripItemCollection menuItems, string prefix)
        {
            foreach (ToolStripItem item in menuItems)
            {
                if (!item.Available || item is ToolStripSeparator || string.IsNullOrEmpty(item.Name))
                    continue;
                string name = prefix + item.Name;
                items.Add(new KeyValuePair<string, bool>(name, item.Enabled));
                var menuItem = item as ToolStripMenuItem;
                if (menuItem != null && menuItem.HasDropDownItems)
                    AddItems(menuItem.DropDownItems, name + levelSeparator);
            }
        }

        /// <summary>
        /// Reads the journal form back; null when the text is not in that form.
        /// </summary>
        public static MenuValidationInfo FromString(string text)
        {
            if (text == null)
                return null;
            var info = new MenuValidationInfo();
            int menuEnd = text.IndexOf(menuSeparator);
            if (menuEnd >= 0)
            {
                info.MenuName = text.Substring(0, menuEnd);
                text = text.Substring(menuEnd + 1);
            }
            if (text.Length == 0)
                return info;
            foreach (string item in text.Split(itemSeparator))
            {
                int index = item.LastIndexOf(stateSeparator);
                if (index <= 0)
                    return null;
                string state = item.Substring(index + 1);
                if (state != "1" && state != "0")
                    return null;
                info.items.Add(new KeyValuePair<string, bool>(item.Substring(0, index), state == "1"));
            }
            return info;
        }

        /// <summary>
        /// The differences of the menu shown on replay (actual) from the one the journal holds.
        /// </summary>
        public static MenuValidationResults Compare(MenuValidationInfo actual, MenuValidationInfo journal)
        {
            return new MenuValidationResults(actual, journal);
        }

        public override string ToString()
        {
            return MenuName + menuSeparator +
                string.Join(itemSeparator.ToString(), items.Select(item => item.Key + stateSeparator + (item.Value ? "1" : "0")));
        }
    }
}
