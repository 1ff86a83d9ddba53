/*
 * Creates a ribbon LabelItem from a "label" XML element and writes one back. CreateLabel takes the
 * item from DemandComponent, turns off customizing and applies the command attributes. It then
 * applies optional size, alignment, group start, back color and padding; any attribute that is
 * missing leaves the item's current value. Write emits only id, width, text, align and the command
 * attributes.
 */
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using System;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V20
{
    using IComponent = System.ComponentModel.IComponent;
    public class LabelXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {

            CreateLabel(parentSubItems, node);
        }

        private static LabelItem CreateLabel(SubItemsCollection parentSubItems, XmlNode node)
        {
            LabelItem item = DemandComponent<LabelItem>(parentSubItems, node);
            // Labels are excluded from customizing whatever the XML says.
            item.CanCustomize = false;

            ReadCommandAttributes(node, item);

            int width = ReadSizeAttribute(node, "width", -1);
            if (width > 0)
            {
                item.Width = Convert.ToInt32(width);
            }

            int height = ReadSizeAttribute(node, "height", -1);
            if (height > 0)
            {
                item.Height = Convert.ToInt32(height);
            }

            string align = ReadAttribute(node, "align");
            if (!string.IsNullOrEmpty(align))
            {
                // Enum.Parse ignores case here, so "center" and "Far" both map to StringAlignment
                // members. An unknown name throws ArgumentException.
                item.TextAlignment =(StringAlignment) Enum.Parse(typeof(StringAlignment), align, true);

            }

            item.BeginGroup = ReadBooleanAttribute(node, "isGroup", false);

            // Back color is changed only when the reader returns a color; otherwise the item keeps
            // its own.
            Color? color = ReadColorAttribute(node, "backColor");
            if (color != null)
            {
                item.BackColor = (Color)color;
            }
            // Each padding falls back to the item's current value, so an absent attribute leaves
            // that side unchanged.
            item.PaddingLeft = ReadSizeAttribute(node, "paddingLeft", item.PaddingLeft);
            item.PaddingRight = ReadSizeAttribute(node, "paddingRight", item.PaddingRight);
            item.PaddingTop = ReadSizeAttribute(node, "paddingTop", item.PaddingTop);
            item.PaddingBottom = ReadSizeAttribute(node, "paddingBottom", item.PaddingBottom);

            return item;
        }
        public void Write(XmlWriter writer, IComponent component)
        {
            LabelItem item = (LabelItem) component;
            using (new XmlWriteElement(writer, "label"))
            {
                writer.WriteAttributeString("id", item.Name);
                writer.WriteAttributeString("width", item.Size.Width.ToString());
                writer.WriteAttributeString("text", item.Text);
                // Written in lowercase, which the case-insensitive Enum.Parse in CreateLabel reads
                // back.
                writer.WriteAttributeString("align", item.TextAlignment.ToString().ToLower());

                WriteCommandAttributes(writer, item);

            }
        }
    }
}
