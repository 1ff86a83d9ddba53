/*
 * Maps radio button elements to CheckBoxItem instances drawn in radio-button style. Read obtains
 * the item through DemandComponent, sets the style, then applies the can-customize and command
 * attributes. Write emits a radioButton element with id, text and command attributes.
 */
namespace OblaLio.Ribbon.V17
{
    using System.ComponentModel;
    using System.Xml;

    using DevComponents.DotNetBar;

    /// <summary>
    /// RadioButtonXml (undocumented)
    /// </summary>
    public class RadioButtonXml : ItemXml
    {
        /// <summary>
        /// ItemXml implementation
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            CreateRadioButton(parentSubItems, node);
        }

        private static CheckBoxItem CreateRadioButton(SubItemsCollection parentSubItems, XmlNode node)
        {
            CheckBoxItem radioButton = DemandComponent<CheckBoxItem>(parentSubItems, node);

            // This style is what makes the CheckBoxItem appear as a radio button, and it is set on
            // every item this reader returns.
            radioButton.CheckBoxStyle = eCheckBoxStyle.RadioButton;

            ReadCanCustomizeAttribute(node, radioButton);
            ReadCommandAttributes(node, radioButton);

            return radioButton;
        }

        /// <summary>
        /// ItemXml implementation
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="component"></param>
        public void Write(XmlWriter writer, IComponent component)
        {
            // The component is used as a CheckBoxItem. The element carries no checked state, only
            // id, text and command attributes.
            CheckBoxItem checkBox = component as CheckBoxItem;
            using (new XmlWriteElement(writer, "radioButton"))
            {
                writer.WriteAttributeString("id", checkBox.Name);
                writer.WriteAttributeString("text", checkBox.Text);
                WriteCommandAttributes(writer, checkBox);
            }
        }
    }
}
