namespace OblaLio.Ribbon.V19
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;

    /// <summary>
    /// Read and write a text box from/to XML.  Text boxes can contain either a single word or
    /// arbitrary text.
    /// </summary>
    /// <example>
    /// An example of how to use a text box is as follows:
    /// <code source="..\XmlFiles\TextBoxExample.xml" language="xml">
    /// </code>
    /// </example>
    /// <argument name="typeName">
    /// Name of this item type in the ribbon schema: <c>textBox</c>
    /// </argument>
    /// <argument name="id">
    /// Unique ID of this item
    /// </argument>
    /// <argument name="width">Width in pixels of the control</argument>
    /// <argument name="height">Height in pixels of the control</argument>
    /// <argument name="anchorRight">
    /// If the control is in a group, true to set <c>true</c> and the control will be at the right side of its group.
    /// Set to "false" or omit otherwise.
    /// </argument>
    /// <argument name="multiline">
    /// True to set <c>true</c> to allow the width or height to expand if the content exceeds its minimum extents, or set
    /// to
    /// <c>false</c> to force the text box to a single line - false is the normal case
    /// </argument>
    /// <argument name="canCustomize">
    /// True to allow the end user to adjust this control's visibility or position on the user interface, or
    /// "false"
    /// to set disallow user adjustment - defaults to true
    /// </argument>
    /// <category>Ribbon</category>
    public class TextBoxXml : ItemXml
    {
        /// <summary>
        /// Reads this item from XML.
        /// </summary>
        /// <param name="parentSubItems">Parent element</param>
        /// <param name="node">XML element</param>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            CreateTextBox(parentSubItems, node);
        }

        /// <summary>
        /// Creates the text box.
        /// </summary>
        /// <param name="parentSubItems">Parent element</param>
        /// <param name="node">XML element</param>
        private static void CreateTextBox(SubItemsCollection parentSubItems, XmlNode node)
        {
            // multiline is read first because it also decides whether Enter is suppressed.
            var multiline = ReadBooleanAttribute(node, "multiline");

            var containerItem = DemandComponent<AutoSizeControlContainerItem>(parentSubItems, node);

            var textBox = new TextBoxX();
            textBox.Border.Class = "TextBoxBorder";
            textBox.Multiline = multiline;
            // The TextBoxX is hosted by the container item, which is what joins the ribbon layout.
            containerItem.Control = textBox;

            var width = ReadSizeAttribute(node, "width", -1);
            var height = ReadSizeAttribute(node, "height", -1);
            if (width > 0 || height > 0)
            {
                // When only one dimension is given, the other keeps the control's size.
                textBox.Size = new Size(width > 0 ? width : textBox.Width, height > 0 ? height : textBox.Height);
            }

            containerItem.AnchorRight = ReadBooleanAttribute(node, "anchorRight");

            // the preferredWidth gets used in the layout if it's set
            if( width > 0 )
                containerItem.PreferredWidth = width;

            ReadCanCustomizeAttribute(node, containerItem);
            // The command is bound to the inner text box, not to the container item.
            ReadCommandAttributes(node, textBox);

            // Single-line boxes swallow Enter; multiline boxes keep it for new lines.
            if (!multiline)
            {
                textBox.KeyPress += textBox_KeyPress;
                // The handler is detached on dispose so the static delegate does not hold the text
                // box.
                textBox.Disposed += (a, b) =>
                    {
                        textBox.KeyPress -= textBox_KeyPress;
                    };
            }
        }

        private static void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Writes this item as XML.
        /// </summary>
        /// <param name="writer">XML stream</param>
        /// <param name="component">Item to be saved</param>
        public void Write(XmlWriter writer, IComponent component)
        {
            // A TextBoxItem always writes multiline as false; a hosted TextBoxX writes its real
            // Multiline value.
            var parentContainerItem = component as TextBoxItem;
            if (parentContainerItem != null)
            {
                using (new XmlWriteElement(writer, "textBox"))
                {
                    writer.WriteAttributeString("id", parentContainerItem.Name);
                    writer.WriteAttributeString("width", parentContainerItem.Size.Width.ToString());
                    writer.WriteAttributeString("height", parentContainerItem.Size.Height.ToString());
                    writer.WriteAttributeString("multiline", "false");
                    WriteCommandAttributes(writer, parentContainerItem);
                }

                return;
            }

            var item = component as TextBoxX;
            if (item != null)
            {
                using (new XmlWriteElement(writer, "textBox"))
                {
                    writer.WriteAttributeString("id", item.Name);
                    writer.WriteAttributeString("width", item.Size.Width.ToString());
                    writer.WriteAttributeString("height", item.Size.Height.ToString());
                    writer.WriteAttributeString("multiline", item.Multiline ? "true" : "false");
                    WriteCommandAttributes(writer, item);
                }

                return;
            }
        }
    }
}
