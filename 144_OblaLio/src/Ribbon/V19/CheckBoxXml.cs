/*
 * Reads a checkBox element into a CheckBoxItem found by id or created in the parent collection,
 * applying canCustomize and command attributes. Write emits id, text and command attributes.
 */
using System.ComponentModel;
using System.Xml;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using OblaLio.UICommands;

using static OblaLio.Ribbon.V19.ItemXml;

namespace OblaLio.Ribbon.V19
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
            var checkBox = DemandComponent<CheckBoxItem>(parentSubItems, node);
            ReadCanCustomizeAttribute(node, checkBox);
            ReadCommandAttributes(node, checkBox);
            return checkBox;
        }
        public void Write(XmlWriter writer, IComponent component)
        {
            var checkBox = component as CheckBoxItem;
            using (new XmlWriteElement(writer, "checkBox"))
            {
                writer.WriteAttributeString("id", checkBox.Name);
                // The text is written as "text", which ReadCommandAttributes uses only when label
                // is absent and no command is bound.
                writer.WriteAttributeString("text", checkBox.Text);
                WriteCommandAttributes(writer, checkBox);
            }
        }
    }
}
