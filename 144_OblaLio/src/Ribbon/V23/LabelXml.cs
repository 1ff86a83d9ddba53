using System;
using System.Xml;
using DevComponents.DotNetBar;
using System.Drawing;
using OblaLio.UICommands;
using System.ComponentModel;

namespace OblaLio.Ribbon.V23
{
	using IComponent = System.ComponentModel.IComponent;
	/// <summary>
	/// This class defines how to read/write in XML a LabelItem instance
	/// </summary>
	public class LabelXml : ItemXml
	{
		#region IItemXml Members

		/// <summary>
		/// Reads a XML node to create and add the child item to the parent
		/// </summary>
		/// <param name="parentSubItems">The parent SubItems collection</param>
		/// <param name="node">The XML node defining the child item</param>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			CreateLabel(parentSubItems, node);
		}

		static LabelItem CreateLabel(SubItemsCollection parentSubItems, XmlNode node)
		{
			LabelItem labelItem = DemandComponent<LabelItem>(parentSubItems, node);

			labelItem.CanCustomize = false;
			// Command attributes are read before the size and style, so the attributes below
			// override anything the command sets on them.
			ReadCommandAttributes(node, labelItem);

			int width = ReadSizeAttribute(node, "width", -1);
			if (width > 0)
			{
				labelItem.Width = Convert.ToInt32(width);
			}

			int height = ReadSizeAttribute(node, "height", -1);
			if (height > 0)
			{
				labelItem.Height = Convert.ToInt32(height);
			}

			string align = ReadAttribute(node, "align");
			if (!string.IsNullOrEmpty(align))
			{
				// Enum.Parse ignores case but throws ArgumentException for a name that is not a
				// StringAlignment member.
				labelItem.TextAlignment = (StringAlignment)Enum.Parse(typeof(StringAlignment), align, true);
			}

			labelItem.BeginGroup = ReadBooleanAttribute(node, "isGroup", false);

			Color? color = ReadColorAttribute(node, "backColor");
			if (color.HasValue)
			{
				labelItem.BackColor = color.Value;
			}

			// Each padding keeps the label's current value when its attribute is absent.
			labelItem.PaddingLeft = ReadSizeAttribute(node, "paddingLeft", labelItem.PaddingLeft);
			labelItem.PaddingRight = ReadSizeAttribute(node, "paddingRight", labelItem.PaddingRight);
			labelItem.PaddingTop = ReadSizeAttribute(node, "paddingTop", labelItem.PaddingTop);
			labelItem.PaddingBottom = ReadSizeAttribute(node, "paddingBottom", labelItem.PaddingBottom);

			return labelItem;
		}

		/// <summary>
		/// Writes the child item as a XML node in the parent XML node
		/// </summary>
		/// <param name="writer">The XML writer</param>
		/// <param name="component">The child item to write as XML</param>
		public void Write(XmlWriter writer, IComponent component)
		{
			LabelItem labelItem = (LabelItem)component;
			using (new XmlWriteElement(writer, "label"))
			{
				writer.WriteAttributeString("id", labelItem.Name);
				writer.WriteAttributeString("width", labelItem.Size.Width.ToString());
				// Write emits no height, isGroup, backColor or padding.
				writer.WriteAttributeString("text", labelItem.Text);
				writer.WriteAttributeString("align", labelItem.TextAlignment.ToString().ToLower());

				WriteCommandAttributes(writer, labelItem);
			}
		}

		#endregion
	}
}
