/*
 * Reads and writes a text label item for the ribbon XML. CreateLabel gets the label from
 * DemandComponent, turns off customization and applies command attributes. It then applies any
 * size, alignment, grouping, back color and padding found on the node. Write records the id,
 * width, text and alignment, plus the command name when a command is attached.
 */
using System;
using DevComponents.DotNetBar;
using System.Xml;
using System.ComponentModel;

using System.Drawing;
using System.Windows.Forms;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V18
{
    public class LabelXml: ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, System.Xml.XmlNode node)
        {
            CreateLabel(parentSubItems, node);
        }

        private static LabelItem CreateLabel(SubItemsCollection parentSubItems, System.Xml.XmlNode node)
        {
            LabelItem label = DemandComponent<LabelItem>(parentSubItems, node);

            // Labels are always marked non-customizable here, whatever the node says.
            label.CanCustomize = false;
            ReadCommandAttributes(node, label);

            int width = ReadSizeAttribute(node, "width", -1);
            // Only a positive width is applied; the -1 default stands for an absent or unusable
            // size.
            if (width > 0) { label.Width = Convert.ToInt32(width); }
            int height = ReadSizeAttribute(node, "height", -1);
            if (height > 0)
            {
                label.Height = Convert.ToInt32(height);
            }

            string alignmentString = ReadAttribute(node, "align");
            if (!String.IsNullOrEmpty(alignmentString))
            {
                // Enum.Parse with ignoreCase true accepts near, center or far in any casing, which
                // matches the lowercased text Write emits. An unknown name throws
                // ArgumentException.
                label.TextAlignment = (StringAlignment)Enum.Parse(typeof(StringAlignment), alignmentString, true);
            }

            label.BeginGroup = ReadBooleanAttribute(node, "isGroup", false);

            Color? backColor = ReadColorAttribute(node, "backColor");
            if (backColor != null) { label.BackColor = backColor.Value; }

            // Each padding falls back to the label's current value, so an absent attribute keeps
            // the padding the label already has.
            label.PaddingLeft = ReadSizeAttribute(node, "paddingLeft", label.PaddingLeft);
            label.PaddingRight = ReadSizeAttribute(node, "paddingRight", label.PaddingRight);
            label.PaddingTop = ReadSizeAttribute(node, "paddingTop", label.PaddingTop);
            label.PaddingBottom = ReadSizeAttribute(node, "paddingBottom", label.PaddingBottom);

            return label;
        }

        public void Write(System.Xml.XmlWriter writer, System.ComponentModel.IComponent component)
        {
            LabelItem label = (LabelItem)component;

            using (new XmlWriteElement(writer, "label"))
            {

                writer.WriteAttributeString("id", label.Name);
                writer.WriteAttributeString("width", label.Size.Width.ToString());
                writer.WriteAttributeString("text", label.Text);
                // The enum name is lowercased, e.g. Center becomes center; Read parses it
                // case-insensitively.
                writer.WriteAttributeString("align", label.TextAlignment.ToString().ToLower());
                UICommand command = GetCommand(label);
                // The command attribute is written only when GetCommand finds a command, so labels
                // without one carry no empty attribute.
                if (command != null) { writer.WriteAttributeString("command", command.CommandName); }
            }
        }
    }
}
