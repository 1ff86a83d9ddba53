namespace OblaLio.Ribbon.V19
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Xml;
    using DevComponents.DotNetBar;

    /// <summary>
    /// Read and write a label from/to XML.
    /// Labels contain a READ ONLY text string of arbitrary length.  They can contain a
    /// command that is active when the user click the label - command labels can still contain
    /// arbitrary text if required.
    /// </summary>
    /// <example>
    /// An example of how to use a label is as follows:
    /// <code source="..\XmlFiles\LabelExample.xml" language="xml">
    /// </code>
    /// </example>
    /// <argument name="typeName">
    /// Name of this item type in the ribbon schema: <c>label</c>
    /// </argument>
    /// <argument name="id">
    /// Unique ID of this item
    /// </argument>
    /// <argument name="width">Width in pixels of the control, zero to auto-expand</argument>
    /// <argument name="height">Height in pixels of the control, zero to auto-expand</argument>
    /// <argument name="align">
    /// Text alignment; can be either "left", "right", or "center"
    /// </argument>
    /// <argument name="isGroup">
    /// True to set <c>true</c> if you want the label to display a separator line before the
    /// control - set to "false"
    /// or omit otherwise
    /// </argument>
    /// <argument name="backColor">
    /// Background color - "hex color" (either "#RGB", "#RRGGBB', or #AARRGGBB)" or "system sys" -
    /// see <see cref="Ribbon.SysColor"/>
    /// </argument>
    /// <category>Ribbon</category>
    public class LabelXml : ItemXml
    {
        /// <summary>
        /// Reads this item from XML.
        /// </summary>
        /// <param name="parentSubItems">Parent element</param>
        /// <param name="node">XML element</param>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            CreateLabel(parentSubItems, node);
        }

        /// <summary>
        /// Creates the Label.
        /// </summary>
        /// <param name="parentSubItems">Parent element</param>
        /// <param name="node">XML element</param>
        /// <returns>
        /// The created Label.
        /// </returns>
        private static LabelItem CreateLabel(SubItemsCollection parentSubItems, XmlNode node)
        {
            var item = DemandComponent<LabelItem>(parentSubItems, node);
            // Labels can never be customised by the end user.
            item.CanCustomize = false;
            ReadCommandAttributes(node, item);

            var width = ReadSizeAttribute(node, "width", -1);
            if (width > 0)
            {
                // ReadSizeAttribute already returns an int; width and height apply only when
                // positive, so 0 keeps auto sizing.
                item.Width = Convert.ToInt32(width);
            }

            var height = ReadSizeAttribute(node, "height", -1);
            if (height > 0)
            {
                item.Height = Convert.ToInt32(height);
            }

            var align = ReadAttribute(node, "align");
            if (!string.IsNullOrEmpty(align))
            {
                // "left" and "right" map to Near and Far; otherwise align is parsed
                // case-insensitively as a StringAlignment name; an unknown name makes Enum.Parse throw.
                if (string.Equals(align, "left", StringComparison.OrdinalIgnoreCase))
                    align = "Near";
                else if (string.Equals(align, "right", StringComparison.OrdinalIgnoreCase))
                    align = "Far";
                item.TextAlignment =
                    (StringAlignment)
                    Enum.Parse(typeof(StringAlignment), align, true);
            }

            item.BeginGroup = ReadBooleanAttribute(node, "isGroup");

            var backColor = ReadColorAttribute(node, "backColor");
            if (backColor != null)
                item.BackColor = backColor.Value;

            // Each padding defaults to the item's current value, so absent attributes leave it
            // unchanged.
            item.PaddingLeft = ReadSizeAttribute(node, "paddingLeft", item.PaddingLeft);
            item.PaddingRight = ReadSizeAttribute(node, "paddingRight", item.PaddingRight);
            item.PaddingTop = ReadSizeAttribute(node, "paddingTop", item.PaddingTop);
            item.PaddingBottom = ReadSizeAttribute(node, "paddingBottom", item.PaddingBottom);
            
            return item;
        }

        /// <summary>
        /// Writes this item as XML.
        /// </summary>
        /// <param name="writer">XML stream</param>
        /// <param name="component">Item to be saved</param>
        public void Write(XmlWriter writer, IComponent component)
        {
            var item = (LabelItem)component;

            using (new XmlWriteElement(writer, "label"))
            {
                writer.WriteAttributeString("id", item.Name);
                // Height, isGroup, backColor and padding are not written back.
                writer.WriteAttributeString("width", item.Size.Width.ToString());
                writer.WriteAttributeString("text", item.Text);
                writer.WriteAttributeString("align", item.TextAlignment.ToString().ToLower());
                WriteCommandAttributes(writer, item);
            }
        }
    }
}
