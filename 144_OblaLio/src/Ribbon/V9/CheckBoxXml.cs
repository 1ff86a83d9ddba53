/*
 * Reads a checkBox element into a CheckBoxItem, found by id or newly added to the parent, and
 * writes it back with id, text and command attributes.
 */
#region Using directives

using DevComponents.DotNetBar;

using System.ComponentModel;
using System.Xml;

#endregion

namespace OblaLio.Ribbon.V9
{
    using IComponent = System.ComponentModel.IComponent;
    public class CheckBoxXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            CreateCheckBox(parentSubItems, node);
        }

        static private CheckBoxItem CreateCheckBox(SubItemsCollection parentSubItems, XmlNode node)
        {
            CheckBoxItem item = DemandComponent<CheckBoxItem>(parentSubItems, node);
            ReadCanCustomizeAttribute(node, item);
            ReadCommandAttributes(node, item);
            // The text attribute is read after ReadCommandAttributes, so it overrides a label;
            // unlike label, a present but empty text still sets the caption to empty.
            XmlAttribute text = node.Attributes["text"];
            if (text != null)
                item.Text = text.Value;
            return item;
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            CheckBoxItem item = component as CheckBoxItem;
            using (XmlWriteElement el = new XmlWriteElement(writer, "checkBox"))
            {
                writer.WriteAttributeString("id", item.Name);
                // The caption is written as "text", which CreateCheckBox reads back.
                writer.WriteAttributeString("text", item.Text);
                WriteCommandAttributes(writer, item);
            }
        }
    }
}
