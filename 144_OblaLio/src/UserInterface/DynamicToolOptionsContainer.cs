/*
 * Wraps a DotNetBar ItemContainer as an option group. Its observable SubItems collection pushes
 * the wrapped DotNetBar item of each added option into the container's own SubItems, so the
 * options appear inside it.
 */
using System.Collections.Generic;
using DevComponents.DotNetBar;
using OblaLio.UICommands;
using System.Collections.Specialized;
using System.Linq;

namespace OblaLio.UserInterface
{
	internal class DynamicToolOptionsContainer : DynamicToolOptionsBaseItemOption<ItemContainer>, IOptionGroup
	{
		private readonly ICollection<IOption> _SubItems;

		public DynamicToolOptionsContainer(ItemContainer item) : base(item)
		{
			var items = new DynamicToolOptionsSubItemCollection(item);
			items.CollectionChanged += SubItems_CollectionChanged;
			_SubItems = items;
		}

		void SubItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				// Remove and Reset leave the container untouched. Add and every other action
				// append each new option's item, and each new option must implement
				// IBaseItemWrapper or the Cast throws.
				case NotifyCollectionChangedAction.Remove:
				case NotifyCollectionChangedAction.Reset:
					break;
				case NotifyCollectionChangedAction.Add:
				default:
					foreach (var item in e.NewItems.Cast<IBaseItemWrapper>())
					{
						this.item.SubItems.Add(item.Item);
					}
					break;
			}
		}

		public ICollection<IOption> SubItems
		{
			get { return _SubItems; }
		}

		public bool ThemeAware
		{
			get { return item.ThemeAware; }
			set { item.ThemeAware = value; }
		}
	}
}
