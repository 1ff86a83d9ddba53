/*
 * Reads a "checkBox" element into a CheckBoxItem that DemandComponent finds by id or creates, then
 * applies canCustomize and command attributes. Write emits the id, the text and the command
 * attributes.
 */
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V18
{
    using IComponent = System.ComponentModel.IComponent;
    public class CheckBoxXml : ItemXml
    {
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
            CreateCheckBox(parentSubItems, node);
		}

        static CheckBoxItem CreateCheckBox(SubItemsCollection parentSubItems, XmlNode node)
        {
            CheckBoxItem component = DemandComponent<CheckBoxItem>(parentSubItems, node);
            ReadCanCustomizeAttribute(node, component);
            ReadCommandAttributes(node, component);
            return component;
        }

		public void Write(XmlWriter writer, IComponent component)
		{
			CheckBoxItem checkBox = component as CheckBoxItem;
			using (new XmlWriteElement(writer, "checkBox"))
			{
				writer.WriteAttributeString("id", checkBox.Name);
				// The "text" attribute is read back by ReadCommandAttributes as a fallback label,
				// but only when no command is bound.
				writer.WriteAttributeString("text", checkBox.Text);
				WriteCommandAttributes(writer, checkBox);
			}
		}
    }
}
