/*
 * Reads text box nodes into an AutoSizeControlContainerItem that hosts a new TextBoxX, and writes
 * either a TextBoxItem or a TextBoxX back as a "textBox" element. Read sets the multiline mode,
 * size and anchoring. It applies customization to the container and the command attributes to the
 * inner text box. For single-line boxes it also swallows Enter key presses.
 */
namespace OblaLio.Ribbon.V15
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;

    public class TextBoxXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            CreateTextBox(parentSubItems, node);
        }

        private static void CreateTextBox(SubItemsCollection parentSubItems, XmlNode node)
        {
            // Multiline is read first because it decides both the TextBoxX mode and, at the end,
            // whether Enter is blocked.
            bool multiline = ItemXml.ReadBooleanAttribute(node, "multiline");
            AutoSizeControlContainerItem item = DemandComponent<AutoSizeControlContainerItem>(parentSubItems, node);
            TextBoxX textBox = new TextBoxX();
            textBox.Border.Class = "TextBoxBorder";
            textBox.Multiline = multiline;
            item.Control = textBox;
            int width = ItemXml.ReadSizeAttribute(node, "width", -1);
            int height = ItemXml.ReadSizeAttribute(node, "height", -1);
            if ((width > 0) || (height > 0))
            {
                // Only the dimensions that are given replace the text box's default size. A given
                // width also sets the container's PreferredWidth below.
                textBox.Size = new Size((width > 0) ? width : textBox.Size.Width, (height > 0) ? height : textBox.Size.Height);
            }
            item.AnchorRight = ItemXml.ReadBooleanAttribute(node, "anchorRight", false);
            if (width > 0)
            {
                item.PreferredWidth = new int?(width);
            }
            ItemXml.ReadCanCustomizeAttribute(node, item);
            ItemXml.ReadCommandAttributes(node, textBox);
            // Single-line boxes drop Enter through textBox_KeyPress, while multiline boxes keep
            // it. The handler is detached when the text box is disposed.
            if (!multiline)
            {
                textBox.KeyPress += new KeyPressEventHandler(textBox_KeyPress);
                textBox.Disposed += delegate (object a, EventArgs b) {
                    textBox.KeyPress -= new KeyPressEventHandler(textBox_KeyPress);
                };
            }
        }

        private static void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is the character KeyPress reports for Enter, and marking it handled stops
            // further processing of the key.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        public void Write(XmlWriter writer, System.ComponentModel.IComponent component)
        {
            // A TextBoxItem is always written with multiline="false", and the method returns once
            // its element is closed. Otherwise a TextBoxX is written with its actual Multiline
            // value. Objects of neither type produce no output.
            TextBoxItem textBoxItem = component as TextBoxItem;
            if (textBoxItem != null)
            {
                using (new XmlWriteElement(writer, "textBox"))
                {
                    writer.WriteAttributeString("id", textBoxItem.Name);
                    writer.WriteAttributeString("width", textBoxItem.Size.Width.ToString());
                    writer.WriteAttributeString("height", textBoxItem.Size.Height.ToString());
                    writer.WriteAttributeString("multiline", "false");
                    WriteCommandAttributes(writer, textBoxItem);
                    return;
                }
            }
            TextBoxX textBoxX = component as TextBoxX;
            if (textBoxX != null)
            {
                using (new XmlWriteElement(writer, "textBox"))
                {
                    writer.WriteAttributeString("id", textBoxX.Name);
                    writer.WriteAttributeString("width", textBoxX.Size.Width.ToString());
                    writer.WriteAttributeString("height", textBoxX.Size.Height.ToString());
                    writer.WriteAttributeString("multiline", textBoxX.Multiline ? "true" : "false");
                    WriteCommandAttributes(writer, textBoxX);
                }
            }
        }
    }
}
