/*
 * Reads a checkBox element into a check box item, reusing one already registered under its id, and
 * writes it back with its id, text and command attributes.
 */
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V21
{
	using IComponent = System.ComponentModel.IComponent;
	public class CheckBoxXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			CreateCheckBox(parentSubItems, node);
		}

		private static CheckBoxItem CreateCheckBox(SubItemsCollection parentSubItems, XmlNode node)
		{
			CheckBoxItem checkBoxItem = DemandComponent<CheckBoxItem>(parentSubItems, node);
			ReadCanCustomizeAttribute(node, checkBoxItem);
			ReadCommandAttributes(node, checkBoxItem);
			return checkBoxItem;
		}

		public void Write(XmlWriter writer, IComponent component)
		{
			for (; ; )
			{
				CheckBoxItem checkBoxItem = component as CheckBoxItem;
				using (new XmlWriteElement(writer, "checkBox"))
				{
					writer.WriteAttributeString("id", checkBoxItem.Name);
					// ReadCommandAttributes falls back to the "text" attribute when there is no
					// label, so the text reads back unless a command is bound.
					writer.WriteAttributeString("text", checkBoxItem.Text);
					WriteCommandAttributes(writer, checkBoxItem);
				}
				return;
			}
		}
	}
}
