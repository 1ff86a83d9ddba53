/*
 * Reads a "checkBox" element into a CheckBoxItem, reusing one registered under the same id or
 * appending a new one, then applies the customization and command attributes. Write emits the id,
 * text and command data.
 */
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V17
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
            CheckBoxItem checkBox = DemandComponent<CheckBoxItem>(parentSubItems, node);
            ReadCanCustomizeAttribute(node, checkBox);
            ReadCommandAttributes(node, checkBox);
            return checkBox;
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            CheckBoxItem checkBox = component as CheckBoxItem;
            using (XmlWriteElement element = new XmlWriteElement(writer, "checkBox"))
            {
                writer.WriteAttributeString("id", checkBox.Name);
                // The text goes out as "text", which ReadCommandAttributes accepts when "label" is
                // absent and the item has no command.
                writer.WriteAttributeString("text", checkBox.Text);
                WriteCommandAttributes(writer, checkBox);
            }
        }
    }
}
