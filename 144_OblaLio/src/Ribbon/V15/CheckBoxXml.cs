/*
 * Reads a checkbox node into a CheckBoxItem obtained through DemandComponent and applies the
 * customize and command attributes to it. Write turns the item back into a "checkBox" element with
 * its id, its text and its command attributes.
 */
namespace OblaLio.Ribbon.V15
{
    using DevComponents.DotNetBar;
    using System.Xml;

    public class CheckBoxXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            CreateCheckBox(parentSubItems, node);
        }

        private static CheckBoxItem CreateCheckBox(SubItemsCollection parentSubItems, XmlNode node)
        {
            CheckBoxItem button = DemandComponent<CheckBoxItem>(parentSubItems, node);
            ItemXml.ReadCanCustomizeAttribute(node, button);
            ItemXml.ReadCommandAttributes(node, button);
            return button;
        }

        public void Write(XmlWriter writer, System.ComponentModel.IComponent component)
        {
            CheckBoxItem item = component as CheckBoxItem;
            using (new XmlWriteElement(writer, "checkBox"))
            {
                writer.WriteAttributeString("id", item.Name);
                // The label is written as "text", unlike the "label" attribute used for buttons.
                writer.WriteAttributeString("text", item.Text);
                WriteCommandAttributes(writer, item);
            }
        }
    }
}
