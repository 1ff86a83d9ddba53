/*
 * Builds label items from XML and writes them back. CreateLabel obtains a LabelItem for the node,
 * turns off customization, applies command attributes, then applies optional size, alignment,
 * group, color and padding attributes. Write emits a label element with id, width, text, alignment
 * and, when one is bound, the command name. Height, color, group and padding are read but not
 * written.
 */
namespace OblaLio.Ribbon.V17
{
    using System.ComponentModel;
    using System.Xml;

    using DevComponents.DotNetBar;

    /// <summary>
    /// LabelXml
    /// </summary>
    public class LabelXml : ItemXml
    {
        /// <summary>
        /// ItemXml implementation
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            CreateLabel(parentSubItems, node);
        }

        private static LabelItem CreateLabel(SubItemsCollection parentSubItems, XmlNode node)
        {
            LabelItem label = DemandComponent<LabelItem>(parentSubItems, node);
            label.CanCustomize = false;
            ReadCommandAttributes(node, label);

            // Width and height are each applied on their own when positive. The -1 default from a
            // missing attribute leaves that dimension of the item alone.
            int width = ReadSizeAttribute(node, "width", -1);
            if (width > 0)
            {
                label.Width = System.Convert.ToInt32(width);
            }
            int height = ReadSizeAttribute(node, "height", -1);
            if (height > 0)
            {
                label.Height = System.Convert.ToInt32(height);
            }

            string align = ReadAttribute(node, "align");
            if (!string.IsNullOrEmpty(align))
            {
                // Enum.Parse is called with ignoreCase true, so "center", "Center" or "CENTER" all
                // give StringAlignment.Center. Any other text throws ArgumentException.
                label.TextAlignment = (System.Drawing.StringAlignment)System.Enum.Parse(typeof(System.Drawing.StringAlignment), align, true);
            }

            // This is always assigned, so a missing isGroup attribute resets BeginGroup to false
            // rather than keeping its current value.
            label.BeginGroup = ReadBooleanAttribute(node, "isGroup", false);
            System.Drawing.Color? color = ReadColorAttribute(node, "backColor");
            if (color.HasValue)
            {
                label.BackColor = color.Value;
            }

            // Each padding defaults to the label's current value, so a missing attribute keeps
            // what the item already has.
            label.PaddingLeft = ReadSizeAttribute(node, "paddingLeft", label.PaddingLeft);
            label.PaddingRight = ReadSizeAttribute(node, "paddingRight", label.PaddingRight);
            label.PaddingTop = ReadSizeAttribute(node, "paddingTop", label.PaddingTop);
            label.PaddingBottom = ReadSizeAttribute(node, "paddingBottom", label.PaddingBottom);

            return label;
        }

        /// <summary>
        /// ItemXml implementation
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="component"></param>
        public void Write(XmlWriter writer, IComponent component)
        {
            LabelItem label = (LabelItem)component;
            using (new XmlWriteElement(writer, "label"))
            {
                writer.WriteAttributeString("id", label.Name);
                writer.WriteAttributeString("width", label.Size.Width.ToString());
                writer.WriteAttributeString("text", label.Text);
                // ToLower gives "near", "center" or "far", which the case-insensitive parse in
                // CreateLabel reads back.
                writer.WriteAttributeString("align", label.TextAlignment.ToString().ToLower());
                OblaLio.UICommands.UICommand command = GetCommand(label);
                // The command attribute is written only when GetCommand returns a command for this
                // label.
                if (command != null)
                {
                    writer.WriteAttributeString("command", command.CommandName);
                }
            }
        }
    }
}
