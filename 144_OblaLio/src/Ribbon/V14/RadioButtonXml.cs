/*
 * Reads a radio button as a CheckBoxItem switched to radio style, applying customization and
 * command attributes. Write returns it as a "radioButton" element with id, text and command
 * attributes.
 */
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V14
{
    using IComponent = System.ComponentModel.IComponent;
    public class RadioButtonXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            CreateRadioButton(parentSubItems, node);
        }

        private static CheckBoxItem CreateRadioButton(SubItemsCollection parentSubItems, XmlNode node)
        {
            var item = DemandComponent<CheckBoxItem>(parentSubItems, node);
            // This style is the only thing that makes the item a radio button; the item type is
            // the plain CheckBoxItem.
            item.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            ReadCanCustomizeAttribute(node, item);
            ReadCommandAttributes(node, item);
            return item;
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            // Write expects the CheckBoxItem that Read produces.
            var item = component as CheckBoxItem;
            using (new XmlWriteElement(writer, "radioButton"))
            {
                writer.WriteAttributeString("id", item.Name);
                writer.WriteAttributeString("text", item.Text);
                WriteCommandAttributes(writer, item);
            }
        }
    }
}
