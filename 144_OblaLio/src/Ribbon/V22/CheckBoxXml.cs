/*
 * Finds or appends a CheckBoxItem by its id, then applies canCustomize and the command attributes,
 * which also set the text when no command is bound. Write emits it as a checkBox element with id,
 * text and command attributes.
 */
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;
namespace OblaLio.Ribbon.V22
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
			ItemXml.ReadCanCustomizeAttribute(node, checkBoxItem);
			ItemXml.ReadCommandAttributes(node, checkBoxItem);
			return checkBoxItem;
		}

		public void Write(XmlWriter writer, IComponent component)
		{
			CheckBoxItem checkBoxItem = component as CheckBoxItem;
			using (new XmlWriteElement(writer, "checkBox"))
			{
				writer.WriteAttributeString("id", checkBoxItem.Name);
				// Written as text; ReadCommandAttributes falls back to text when label is absent,
				// so the value reads back.
				writer.WriteAttributeString("text", checkBoxItem.Text);
				ItemXml.WriteCommandAttributes(writer, checkBoxItem);
			}
		}
	}
}
