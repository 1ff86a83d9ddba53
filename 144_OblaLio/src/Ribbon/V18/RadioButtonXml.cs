/*
 * Reads and writes radio buttons, which are check box items switched to the radio button style.
 * Read creates the item, sets the style, then applies customization and command attributes. Write
 * emits the id, text and command attributes.
 */
using DevComponents.DotNetBar;
using System.Xml;
using System.ComponentModel;

using System.Windows.Forms;

namespace OblaLio.Ribbon.V18
{
    public class RadioButtonXml: ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, System.Xml.XmlNode node)
        {
            CreateRadioButton(parentSubItems, node);
        }

        private static CheckBoxItem CreateRadioButton(SubItemsCollection parentSubItems, System.Xml.XmlNode node)
        {
            CheckBoxItem radioButton = DemandComponent<CheckBoxItem>(parentSubItems, node);
            // There is no separate radio item type; the radio look comes only from this style on a
            // CheckBoxItem.
            radioButton.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            ReadCanCustomizeAttribute(node, radioButton);
            ReadCommandAttributes(node, radioButton);
            return radioButton;
        }

        public void Write(System.Xml.XmlWriter writer, System.ComponentModel.IComponent component)
        {
            // Callers are expected to pass a CheckBoxItem, since the attribute writes below read
            // from the cast item.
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
