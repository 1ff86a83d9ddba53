/*
 * Adapts a toolbar button item to the dropdown-button option interface by passing each property
 * straight through to the wrapped item. Sub-options are kept in a collection that watches for
 * changes. When wrappers are added to it, their underlying items are also placed in the button's
 * own SubItems, which is how they appear in the dropdown.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using DevComponents.DotNetBar;

namespace OblaLio.UserInterface
{
    internal class DynamicToolOptionsButtonOption : DynamicToolOptionsBaseItemOption<ButtonItem>, IDropdownButtonOption
    {
        ICollection<IOption> _SubItems;


        public DynamicToolOptionsButtonOption(ButtonItem item) : base(item)
        {
            // The collection is built over the same button item, and the handler is attached
            // before the collection is exposed, so no addition goes unseen.
            var items = new DynamicToolOptionsSubItemCollection(item);
            items.CollectionChanged += SubItems_CollectionChanged;
            _SubItems = items;
        }

        private void SubItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only the newly added wrappers are forwarded. Each one contributes its wrapped Item,
            // not the wrapper itself.
            foreach (IBaseItemWrapper wrapper in e.NewItems)
                item.SubItems.Add(wrapper.Item);
        }

        public Image Image
        {
            get => item.Image;
            set => item.Image = value;
        }

        public bool Checked
        {
            get => item.Checked;
            set => item.Checked = value;
        }

        public ICollection<IOption> SubItems => _SubItems;

        public bool ThemeAware
        {
            get => item.ThemeAware;
            set => item.ThemeAware = value;
        }

        public bool AutoExpandOnClick
        {
            get => item.AutoExpandOnClick;
            set => item.AutoExpandOnClick = value;
        }

        public bool Expanded
        {
            get => item.Expanded;
            set => item.Expanded = value;
        }

        public void ClosePopup()
        {
            item.ClosePopup();
        }
    }
}
