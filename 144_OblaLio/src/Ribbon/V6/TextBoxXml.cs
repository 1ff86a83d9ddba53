/*
 * Maps text boxes to "textBox" elements. Read wraps a new TextBoxX control in a
 * ControlContainerItem found or created by id. Write accepts either a TextBoxItem or a bare
 * TextBoxX; ItemXml.WriteControl passes the TextBoxX hosted by such a container.
 */
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Xml;

namespace OblaLio.Ribbon.V6
{
	using IComponent = System.ComponentModel.IComponent;
	public class TextBoxXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			TextBoxXml.CreateTextBox(parentSubItems, node);
		}
		private static void CreateTextBox(SubItemsCollection parentSubItems, XmlNode node)
		{
			bool multiline = ItemXml.ReadBooleanAttribute(node, "multiline");
			ControlContainerItem controlContainerItem = ItemXml.DemandComponent<ControlContainerItem>(parentSubItems, node);
			// A new TextBoxX is created on every read and replaces any control the container
			// already hosts.
			DevComponents.DotNetBar.Controls.TextBoxX textBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
			textBoxX.Border.Class = "TextBoxBorder";
			textBoxX.Multiline = multiline;
			controlContainerItem.Control = textBoxX;
			int width = ItemXml.ReadSizeAttribute(node, "width");
			int height = ItemXml.ReadSizeAttribute(node, "height");
			bool hasSize = width > 0 || height > 0;
			if (hasSize)
			{
				// Each dimension is overridden only when it is positive. For example, width="120"
				// with no height gives a size of 120 by the control's current height.
				textBoxX.Size = new Size(width > 0 ? width : textBoxX.Width, height > 0 ? height : textBoxX.Height);
			}
			// The command is bound to the TextBoxX itself rather than to its container.
			ItemXml.ReadCommandAttributes(node, textBoxX);
		}
		public void Write(XmlWriter writer, IComponent component)
		{
			TextBoxItem textBoxItem = component as TextBoxItem;
			bool isTextBoxItem = textBoxItem != null;
			if (isTextBoxItem)
			{
				using (new XmlWriteElement(writer, "textBox"))
				{
					writer.WriteAttributeString("id", textBoxItem.Name);
					writer.WriteAttributeString("width", textBoxItem.Size.Width.ToString());
					writer.WriteAttributeString("height", textBoxItem.Size.Height.ToString());
					// A TextBoxItem is always written as single-line, while the TextBoxX branch
					// below writes its actual Multiline state.
					writer.WriteAttributeString("multiline", "false");
					ItemXml.WriteCommandAttributes(writer, textBoxItem);
					// Returning here keeps the TextBoxX branch from also being tried for the same
					// component.
					return;
				}
			}
			DevComponents.DotNetBar.Controls.TextBoxX textBoxX = component as DevComponents.DotNetBar.Controls.TextBoxX;
			bool isTextBoxX = textBoxX != null;
			if (isTextBoxX)
			{
				using (new XmlWriteElement(writer, "textBox"))
				{
					writer.WriteAttributeString("id", textBoxX.Name);
					writer.WriteAttributeString("width", textBoxX.Size.Width.ToString());
					writer.WriteAttributeString("height", textBoxX.Size.Height.ToString());
					writer.WriteAttributeString("multiline", textBoxX.Multiline ? "true" : "false");
					ItemXml.WriteCommandAttributes(writer, textBoxX);
				}
			}
		}
	}
}
