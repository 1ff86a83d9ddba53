/*
 * Reads a label XML element into a LabelItem, applying customize and command attributes, width and
 * text alignment. Write emits a label element with id, width, text, alignment and an optional
 * command name.
 */
using System;
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.Ribbon.V14;
using OblaLio.UICommands;
using System.Drawing;

namespace OblaLio.Ribbon.V10
{
	using IComponent = System.ComponentModel.IComponent;
	#region Label
	public class LabelXml: ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			CreateLabel(parentSubItems, node);
		}

		private static LabelItem CreateLabel(SubItemsCollection parentSubItems, XmlNode node)
		{
			LabelItem labelItem = DemandComponent<LabelItem>(parentSubItems, node);
			ReadCanCustomizeAttribute(node, labelItem);
			ReadCommandAttributes(node, labelItem);

			int width = ReadSizeAttribute(node, "width");
			if (width > 0)
				labelItem.Width = Convert.ToInt32(width);

			string align = ReadAttribute(node, "align");
			// Enum.Parse ignores case here, so "center" gives StringAlignment.Center; text that
			// names no member throws ArgumentException.
			if (!string.IsNullOrEmpty(align))
				labelItem.TextAlignment = (StringAlignment)Enum.Parse(typeof(StringAlignment), align, true);
            
			return labelItem;
		}

		#region IXmlWriter Members

		public void Write(XmlWriter writer, IComponent component)
		{
			LabelItem item = (LabelItem)component;
			using (new XmlWriteElement(writer, "label"))
			{
				writer.WriteAttributeString("id", item.Name);
				writer.WriteAttributeString("width", item.Size.Width.ToString());
				writer.WriteAttributeString("text", item.Text);
				// Alignment is lowercased, e.g. "near", which Read's case-insensitive parse
				// accepts.
				writer.WriteAttributeString("align", item.TextAlignment.ToString().ToLower());
				UICommand command = GetCommand(item);
				if (command != null)
					writer.WriteAttributeString("command", command.CommandName);
            }
		}

		#endregion
	}
	#endregion
}
