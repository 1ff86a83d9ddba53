/*
 * Reads and writes label items. Read fills a LabelItem from attributes: optional width and height,
 * text alignment, group start, background colour and four paddings, plus command attributes. Write
 * emits a "label" element with id, width, text and alignment, and adds the command name only when
 * a command is attached.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V14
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
            LabelItem label = DemandComponent<LabelItem>(parentSubItems, node);

            // Customization is switched off for every label whatever the XML says. The radio
            // button, slider, spin box and text box readers take it from an attribute instead.
            label.CanCustomize = false;
            ReadCommandAttributes(node, label);
            int width = ReadSizeAttribute(node, "width", -1);
            // Width and height are set independently, and each only when positive, so a missing or
            // zero value keeps the label's own size.
            if (width > 0)
            {
                label.Width = Convert.ToInt32(width);
            }
            int height = ReadSizeAttribute(node, "height", -1);
            if (height > 0)
            {
                label.Height = Convert.ToInt32(height);
            }
            string alignString = ReadAttribute(node, "align");
            if (!string.IsNullOrEmpty(alignString))
            {
                // The parse ignores case, so "center" and "Center" both give
                // StringAlignment.Center, while an unknown name throws ArgumentException. Write
                // lower-cases the name, and this parse reads it back.
                label.TextAlignment = (StringAlignment)Enum.Parse(typeof(StringAlignment), alignString, true);
            }
            // An absent isGroup attribute means the label does not start a new group.
            label.BeginGroup = ReadBooleanAttribute(node, "isGroup", false);
            Color? backColor = ReadColorAttribute(node, "backColor");
            if (backColor.HasValue)
            {
                label.BackColor = backColor.Value;
            }
            // Each padding falls back to the label's current value, so an absent attribute leaves
            // that side unchanged.
            label.PaddingLeft = ReadSizeAttribute(node, "paddingLeft", label.PaddingLeft);
            label.PaddingRight = ReadSizeAttribute(node, "paddingRight", label.PaddingRight);
            label.PaddingTop = ReadSizeAttribute(node, "paddingTop", label.PaddingTop);
            label.PaddingBottom = ReadSizeAttribute(node, "paddingBottom", label.PaddingBottom);
            return label;
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            var label = (LabelItem)component;
            using (new XmlWriteElement(writer, "label"))
            {
                writer.WriteAttributeString("id", label.Name);
                writer.WriteAttributeString("width", label.Size.Width.ToString());
                writer.WriteAttributeString("text", label.Text);
                writer.WriteAttributeString("align", label.TextAlignment.ToString().ToLower());
                var command = GetCommand(label);
                // The command attribute is left out entirely when the label has no command, rather
                // than written empty.
                if (command != null)
                {
                    writer.WriteAttributeString("command", command.CommandName);
                }
            }
        }
    }
}
