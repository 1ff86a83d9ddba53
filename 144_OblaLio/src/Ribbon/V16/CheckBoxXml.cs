/*
 * Reads a check box by reusing the ribbon item with the same id or appending a new one, then
 * applies canCustomize and command attributes. Write emits id, text and command attributes.
 */
using System.ComponentModel;
using System.Xml;

using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V16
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
            CheckBoxItem checkBox = DemandComponent<CheckBoxItem>(parentSubItems, node);
            ReadCanCustomizeAttribute(node, checkBox);
            ReadCommandAttributes(node, checkBox);

            return checkBox;
        }

        /// <summary>
        /// The text attribute reads back because ReadCommandAttributes falls back to text when
        /// label is absent, and only when no command is bound.
        /// </summary>
        public void Write(XmlWriter writer, IComponent component)
        {
            CheckBoxItem checkBox = component as CheckBoxItem;
            using (new XmlWriteElement(writer, "checkBox"))
            {
                writer.WriteAttributeString("id", checkBox.Name);
                writer.WriteAttributeString("text", checkBox.Text);
                WriteCommandAttributes(writer, checkBox);
            }
        }
    }
}
