/*
 * Builds text boxes from XML and writes them back. Create reads the multiline flag first and hosts
 * a new TextBoxX in an AutoSizeControlContainerItem. It then applies size, anchoring,
 * customization and command attributes, and for single-line boxes attaches a key handler that
 * swallows Enter. Write accepts either a TextBoxItem or a TextBoxX and emits a textBox element
 * with size, multiline flag and command attributes.
 */
namespace OblaLio.Ribbon.V17
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Xml;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;

    /// <summary>
    /// TextBox
    /// </summary>
    public class TextBoxXml : ItemXml
    {
        /// <summary>
        /// ItemXml implementation
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            CreateTextBox(parentSubItems, node);
        }

        private static void CreateTextBox(SubItemsCollection parentSubItems, XmlNode node)
        {
            // Read first because it decides both the Multiline setting and whether the Enter
            // handler is attached.
            bool multiline = ReadBooleanAttribute(node, "multiline");

            AutoSizeControlContainerItem itemContainer = DemandComponent<AutoSizeControlContainerItem>(parentSubItems, node);
            TextBoxX textBox = new TextBoxX();
            textBox.Border.Class = "TextBoxBorder";
            textBox.Multiline = multiline;
            itemContainer.Control = textBox;

            int width = ReadSizeAttribute(node, "width", -1);
            int height = ReadSizeAttribute(node, "height", -1);
            // The size is applied when either attribute is positive. A missing attribute keeps the
            // text box's current value.
            if (width > 0 || height > 0)
            {
                textBox.Size = new System.Drawing.Size(width > 0 ? width : textBox.Width, height > 0 ? height : textBox.Height);
            }

            // This is always assigned, so a missing attribute sets AnchorRight to false.
            itemContainer.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);

            // Only the width feeds PreferredWidth. A height alone changes the control's size but
            // not the container's preferred width.
            if (width > 0)
            {
                itemContainer.PreferredWidth = width;
            }

            ReadCanCustomizeAttribute(node, itemContainer);
            ReadCommandAttributes(node, textBox);

            // Only single-line boxes get the handler, so multiline boxes still receive Enter as a
            // new line.
            if (!multiline)
            {
                textBox.KeyPress += new KeyPressEventHandler(textBox_KeyPress);
                // The handler is detached when the text box is disposed. Because textBox_KeyPress
                // is static, the new delegate compares equal to the one added, so the removal
                // takes effect.
                textBox.Disposed += delegate
                {
                    textBox.KeyPress -= new KeyPressEventHandler(textBox_KeyPress);
                };
            }
        }

        private static void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking the carriage return as handled stops the text box from processing the Enter
            // key.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// ItemXml implementation
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="component"></param>
        public void Write(XmlWriter writer, IComponent component)
        {
            TextBoxItem textBoxItem = component as TextBoxItem;
            if (textBoxItem != null)
            {
                using (new XmlWriteElement(writer, "textBox"))
                {
                    writer.WriteAttributeString("id", textBoxItem.Name);
                    writer.WriteAttributeString("width", textBoxItem.Size.Width.ToString());
                    writer.WriteAttributeString("height", textBoxItem.Size.Height.ToString());
                    // A TextBoxItem is always written as single-line.
                    writer.WriteAttributeString("multiline", "false");
                    WriteCommandAttributes(writer, textBoxItem);
                }
                return;
            }

            TextBoxX textBox = component as TextBoxX;
            if (textBox != null)
            {
                using (new XmlWriteElement(writer, "textBox"))
                {
                    writer.WriteAttributeString("id", textBox.Name);
                    writer.WriteAttributeString("width", textBox.Size.Width.ToString());
                    writer.WriteAttributeString("height", textBox.Size.Height.ToString());
                    // For a TextBoxX the actual Multiline value is kept, so a multiline box reads
                    // back as multiline, without the Enter handler.
                    writer.WriteAttributeString("multiline", textBox.Multiline ? "true" : "false");
                    WriteCommandAttributes(writer, textBox);
                }
                return;
            }
        }
    }
}
