/*
 * Exposes a DotNetBar check box item as a check box option: Checked reads and writes the item, and
 * the item's CheckedChanged is re-raised with this wrapper as sender.
 */
using System;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
	internal class DynamicToolOptionsCheckBoxOption : DynamicToolOptionsBaseItemOption<CheckBoxItem>, ICheckBoxOption
	{
		public DynamicToolOptionsCheckBoxOption(CheckBoxItem item) : base(item)
		{
			this.item.CheckedChanged += (sender, args) =>
			{
				if (CheckedChanged != null)
					CheckedChanged(this, args);
			};
		}

		public bool Checked
		{
			get { return item.Checked; }
			set { item.Checked = value; }
		}

		public event EventHandler CheckedChanged;
	}
}
