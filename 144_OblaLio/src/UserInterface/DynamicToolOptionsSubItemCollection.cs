using System.Collections.ObjectModel;
using DevComponents.DotNetBar;

namespace OblaLio.UserInterface
{
    //This is a hidden collection that is added to an item and contains the menu items.
    //This is like the old style toolbar where they would add subitems if the item was clicked instead of using the flyout direction
    //If the item is clicked the collection is automatically added to the item
    internal class DynamicToolOptionsSubItemCollection : ObservableCollection<IOption>, IBaseItemWrapper
    {
        /// <summary>
        /// Fixed at construction. The collection holds the options, while Item exposes the control
        /// they belong to.
        /// </summary>
        private readonly BaseItem item;

        public DynamicToolOptionsSubItemCollection(BaseItem item)
        {
            this.item = item;
        }

        public BaseItem Item
        {
            get { return item; }
        }
    }
}
