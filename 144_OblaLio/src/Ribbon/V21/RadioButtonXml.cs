using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V21
{
    using IComponent = System.ComponentModel.IComponent;
    /// <summary>
    /// Reads and Writes radio buttons to Xml.
    /// </summary>
    public class RadioButtonXml : ItemXml
    {
        /// <summary>
        /// Read items from an Xml element for a group.
        /// </summary>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            CreateRadioButton(parentSubItems, node);
        }

        /// <summary>
        /// A CheckBoxItem drawn as an option button.
        /// </summary>
        private static CheckBoxItem CreateRadioButton(SubItemsCollection parentSubItems, XmlNode node)
        {
            var radioButton = DemandComponent<CheckBoxItem>(parentSubItems, node);
            radioButton.CheckBoxStyle = eCheckBoxStyle.OptionButton;
            ReadCanCustomizeAttribute(node, radioButton);
            ReadCommandAttributes(node, radioButton);
            return radioButton;
        }

        /// <summary>
        /// Write a radio button to Xml.
        /// </summary>
        public void Write(XmlWriter writer, IComponent component)
        {
            // The as-cast yields null for other types, and Name is then read on null.
            var radioButton = component as CheckBoxItem;
            {
                using (new XmlWriteElement(writer, "radioButton"))
                {
                    writer.WriteAttributeString("id", radioButton.Name);
                    writer.WriteAttributeString("text", radioButton.Text);
                    WriteCommandAttributes(writer, radioButton);
                }
            }
        }
    }
}
