/*
 * Reads and writes "checkBox" elements. Read finds or creates the check box by id and gives it
 * only its command binding, command attributes and label. Write emits the id, label and command
 * attributes, with no children.
 */
using System.ComponentModel;
using DevComponents.DotNetBar;
using System.Xml;

using OblaLio.UICommands;

namespace OblaLio.Ribbon.V6
{
	using IComponent = System.ComponentModel.IComponent;
	public class CheckBoxXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			CheckBoxXml.CreateCheckBox(parentSubItems, node);
		}
		private static CheckBoxItem CreateCheckBox(SubItemsCollection parentSubItems, XmlNode node)
		{
			CheckBoxItem checkBoxItem = ItemXml.DemandComponent<CheckBoxItem>(parentSubItems, node);
			ItemXml.ReadCommandAttributes(node, checkBoxItem);
			return checkBoxItem;
		}
		public void Write(XmlWriter writer, IComponent component)
		{
			CheckBoxItem checkBoxItem = component as CheckBoxItem;
			using (new XmlWriteElement(writer, "checkBox"))
			{
				writer.WriteAttributeString("id", checkBoxItem.Name);
				writer.WriteAttributeString("label", checkBoxItem.Text);
				ItemXml.WriteCommandAttributes(writer, checkBoxItem);
			}
		}
	}
}
