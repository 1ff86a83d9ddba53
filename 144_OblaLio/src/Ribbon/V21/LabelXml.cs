/*
 * Builds a label item from an XML element and writes one back. Read binds the command first, then
 * applies optional size, alignment, group, colour and padding attributes. Most of these leave the
 * label's current value when absent, but isGroup defaults to false. Write emits id, width, text
 * and alignment, then the command name and any command attribute string kept in the label's Tag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V21
{
    using IComponent = System.ComponentModel.IComponent;
    /// <summary>
    /// Serialization for labels.
    /// </summary>
    public class LabelXml : ItemXml
    {
        /// <summary>
        /// Read items from an Xml element for a group.
        /// </summary>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            CreateLabel(parentSubItems, node);
        }

        private static LabelItem CreateLabel(SubItemsCollection parentSubItems, XmlNode node)
        {
            // Customization is turned off for every label read this way.
            var label = DemandComponent<LabelItem>(parentSubItems, node);
            label.CanCustomize = false;
            ReadCommandAttributes(node, label);

            var width = ReadSizeAttribute(node, "width", -1);
            // -1 marks a missing width, and a non-positive value leaves Width as it is;
            // Convert.ToInt32 receives an int here and returns it unchanged.
            if (width > 0)
            {
                label.Width = Convert.ToInt32(width);
            }
            var height = ReadSizeAttribute(node, "height", -1);
            if (height > 0)
            {
                label.Height = Convert.ToInt32(height);
            }
            var align = ReadAttribute(node, "align");
            if (!string.IsNullOrEmpty(align))
            {
                // Parsing ignores case, so align="center" gives StringAlignment.Center and matches
                // the lowercase form Write emits; an unknown name throws ArgumentException.
                label.TextAlignment = (StringAlignment)Enum.Parse(typeof(StringAlignment), align, true);
            }
            label.BeginGroup = ReadBooleanAttribute(node, "isGroup", false);
            var backColor = ReadColorAttribute(node, "backColor");
            if (backColor != null)
            {
                label.BackColor = (Color)backColor;
            }
            // Each padding uses its current value as the fallback, so only the sides that are
            // given change.
            label.PaddingLeft = ReadSizeAttribute(node, "paddingLeft", label.PaddingLeft);
            label.PaddingRight = ReadSizeAttribute(node, "paddingRight", label.PaddingRight);
            label.PaddingTop = ReadSizeAttribute(node, "paddingTop", label.PaddingTop);
            label.PaddingBottom = ReadSizeAttribute(node, "paddingBottom", label.PaddingBottom);

            return label;
        }

        /// <summary>
        /// Write label to Xml.
        /// </summary>
        public void Write(XmlWriter writer, IComponent component)
        {
            var label = (LabelItem)component;
            using (new XmlWriteElement(writer, "label"))
            {
                writer.WriteAttributeString("id", label.Name);
                writer.WriteAttributeString("width", label.Size.Width.ToString());
                writer.WriteAttributeString("text", label.Text);
                writer.WriteAttributeString("align", label.TextAlignment.ToString().ToLower());
                // The command attribute is written only when a command is bound to the label.
                var command = GetCommand(label);
                if (command != null)
                {
                    writer.WriteAttributeString("command", command.CommandName);
                }
                // Extra command attributes come from Tag when it holds a non-empty string; any
                // other Tag value is skipped.
                var commandAttributes = label.Tag as string;
                if (!string.IsNullOrEmpty(commandAttributes))
                {
                    writer.WriteAttributeString("commandAttributes", commandAttributes);
                }
            }
        }
    }
}
