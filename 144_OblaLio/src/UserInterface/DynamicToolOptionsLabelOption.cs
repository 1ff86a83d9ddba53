/*
 * Wraps a DotNetBar LabelItem as both a text option and an image option. Value maps to the label
 * text and the explicit image Value maps to its image. Text changes are re-raised as ValueChanged
 * with this wrapper as sender.
 */
using System;
using DevComponents.DotNetBar;
using OblaLio.UICommands;
using System.Drawing;

namespace OblaLio.UserInterface
{
	internal class DynamicToolOptionsLabelOption : DynamicToolOptionsBaseItemOption<LabelItem>, ILabelOption, IImageOption
	{
		public DynamicToolOptionsLabelOption(LabelItem item) : base(item)
		{
			item.TextChanged += (sender, args) =>
			{
				if (ValueChanged != null)
					ValueChanged(this, args);
			};
		}

		public string ImageKey { get; set; }

		public string Value
		{
			get { return item.Text; }
			set { item.Text = value; }
		}

		Image IValueOption<Image>.Value
		{
			get { return item.Image; }
			set { item.Image = value; }
		}

		public event EventHandler ValueChanged;
	}
}
