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
			// A new TextBoxX always replaces the hosted control, even when an item with this id
			// already exists.
			bool multiline = ItemXml.ReadBooleanAttribute(node, "multiline");
			ControlContainerItem controlContainerItem = ItemXml.DemandComponent<ControlContainerItem>(parentSubItems, node);
			DevComponents.DotNetBar.Controls.TextBoxX textBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
			textBoxX.Border.Class = "TextBoxBorder";
			textBoxX.Multiline = multiline;
			controlContainerItem.Control = textBoxX;
			int num = ItemXml.ReadSizeAttribute(node, "width");
			int num2 = ItemXml.ReadSizeAttribute(node, "height");
			// Size is applied when either dimension is positive.
			bool flag = num > 0 || num2 > 0;
			if (flag)
			{
				textBoxX.Size = new Size(num > 0 ? num : textBoxX.Width, num2 > 0 ? num2 : textBoxX.Height);
			}
			// The command is bound to the TextBoxX, which is not a BaseItem, so commandAttributes
			// and label are not applied to it.
			ItemXml.ReadCommandAttributes(node, textBoxX);
		}
		public void Write(XmlWriter writer, IComponent component)
		{
			TextBoxItem textBoxItem = component as TextBoxItem;
			bool flag = textBoxItem != null;
			if (flag)
			{
				using (new XmlWriteElement(writer, "textBox"))
				{
					writer.WriteAttributeString("id", textBoxItem.Name);
					writer.WriteAttributeString("width", textBoxItem.Size.Width.ToString());
					writer.WriteAttributeString("height", textBoxItem.Size.Height.ToString());
					// A TextBoxItem is always written as single-line.
					writer.WriteAttributeString("multiline", "false");
					ItemXml.WriteCommandAttributes(writer, textBoxItem);
					return;
				}
			}
			// Reached for hosted text boxes, which WriteControl passes as the control rather than
			// the container item.
			DevComponents.DotNetBar.Controls.TextBoxX textBoxX = component as DevComponents.DotNetBar.Controls.TextBoxX;
			bool flag2 = textBoxX != null;
			if (flag2)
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
