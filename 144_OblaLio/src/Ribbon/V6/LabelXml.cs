/*
 * Reads a label element into a LabelItem and writes a LabelItem back out as one. CreateLabel gets
 * the item from DemandComponent, applies command attributes, then width and alignment; Write emits
 * id, width, label and align, then command attributes, all inside a label element.
 */
#region Using directives

using DevComponents.DotNetBar;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;

#endregion

namespace OblaLio.Ribbon.V6
{
    using IComponent = System.ComponentModel.IComponent;
    public class LabelXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            CreateLabel(parentSubItems, node);
        }

        static private LabelItem CreateLabel(SubItemsCollection parentSubItems, XmlNode node)
        {
            LabelItem item = DemandComponent<LabelItem>(parentSubItems, node);

            ReadCommandAttributes(node, item);

            int width = ReadSizeAttribute(node, "width");
            // Only a positive width is applied; zero or a negative value leaves the item's current
            // width.
            if (width > 0)
            {
                item.Width = Convert.ToInt32(width);
            }

            string align = ReadAttribute(node, "align");
            if (!string.IsNullOrEmpty(align))
            {
                // Enum.Parse ignores case here, so the lower-case value Write produces, such as
                // "center", reads back as StringAlignment.Center; a name that is not a
                // StringAlignment member throws ArgumentException.
                item.TextAlignment = (StringAlignment)Enum.Parse(typeof(StringAlignment), align, true);
            }
            return item;
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            LabelItem item = (LabelItem)component;
            using (XmlWriteElement el = new XmlWriteElement(writer, "label"))
            {
                writer.WriteAttributeString("id", item.Name);
                writer.WriteAttributeString("width", item.Size.Width.ToString());
                writer.WriteAttributeString("label", item.Text);
                writer.WriteAttributeString("align", item.TextAlignment.ToString().ToLower());
                WriteCommandAttributes(writer, item);
            }
        }
    }
}
