/*
 * Wraps a DotNetBar item of type T as an option whose Enabled, Visible and Hint (the tooltip) pass
 * straight through to the item. The raw item is exposed for containers that add it to their own
 * collections, and disposing the wrapper disposes the item.
 */
using System;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
	internal class DynamicToolOptionsBaseItemOption<T> : IOption, IDisposable, IBaseItemWrapper where T : BaseItem
	{
		protected T item
		{
			get;
			private set;
		}

		public DynamicToolOptionsBaseItemOption(T item)
		{
			this.item = item;
		}

		public bool Enabled
		{
			get { return item.Enabled; }
			set { item.Enabled = value; }
		}

		public bool Visible
		{
			get { return item.Visible; }
			set { item.Visible = value; }
		}

		public string Hint
		{
			get { return item.Tooltip; }
			set { item.Tooltip = value; }
		}

		public BaseItem Item
		{
			get { return item; }
		}

		public string CommandName
		{
			get
			{
				// The command is looked up by the wrapped item, and null is returned when none is
				// registered for it.
				var command = UICommandManager.Instance.GetUICommand(item);
				if (command != null)
					return command.CommandName;
				return null;
			}
		}

		public void Dispose()
		{
			item.Dispose();
		}
	}
}
