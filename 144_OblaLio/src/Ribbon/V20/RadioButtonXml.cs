/*
 * Reads and writes radio buttons, which are CheckBoxItem objects switched to the RadioButton check
 * box style. Read gets the item from DemandComponent and then applies the customizing and command
 * attributes. Write emits a "radioButton" element with id, text and the command attributes.
 */
using System.Xml;
using System.ComponentModel;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V20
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
            CheckBoxItem item = DemandComponent<CheckBoxItem>(parentSubItems, node);
            // The style is fixed here rather than read from the XML, so every item built by this
            // reader is a radio button.
            item.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            ReadCanCustomizeAttribute(node, item);
            ReadCommandAttributes(node, item);

            return item;
        }

        public void Write(XmlWriter writer, IComponent component)
        {

            CheckBoxItem item = component as CheckBoxItem;
            using (new XmlWriteElement(writer, "radioButton"))
            {
                writer.WriteAttributeString("id", item.Name);
                writer.WriteAttributeString("text", item.Text);
                WriteCommandAttributes(writer, item);
            }

        }
    }
}
