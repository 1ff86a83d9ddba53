/*
 * Builds ribbon text boxes: a TextBoxX is hosted in an AutoSizeControlContainerItem from
 * DemandComponent, then sized, anchored and bound to commands. Single-line boxes get a KeyPress
 * handler that swallows the Enter key, and the handler is detached again when the box is disposed.
 * Write accepts either a TextBoxItem or a TextBoxX and emits a "textBox" element with id, size,
 * multiline flag and command attributes. Other component types produce nothing.
 */
using System.Xml;
using System.Drawing;
using System.ComponentModel;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;

namespace OblaLio.Ribbon.V20
{
    using IComponent = System.ComponentModel.IComponent;
    public class TextBoxXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            CreateTextBox(parentSubItems, node);
        }

        private static void CreateTextBox(SubItemsCollection parentSubItems, XmlNode node)
        {
            // Read first because it decides both the Multiline setting and whether the Enter
            // handler is attached.
            bool multiLine = ReadBooleanAttribute(node, "multiline");
            AutoSizeControlContainerItem container = DemandComponent<AutoSizeControlContainerItem>(parentSubItems, node);
            TextBoxX textBox = new TextBoxX();
            textBox.Border.Class = "TextBoxBorder";
            textBox.Multiline = multiLine;
            container.Control = textBox;
            int width = ReadSizeAttribute(node, "width", -1);
            int height = ReadSizeAttribute(node, "height", -1);
            // The size is applied when either dimension is positive; a missing one keeps the
            // control's size.
            if (width > 0 || height > 0)
            {
                textBox.Size = new Size(width > 0 ? width : textBox.Width, height > 0 ? height : textBox.Height);
            }

            
            container.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);
            if (width > 0)
            {
                // PreferredWidth is set only from an explicit positive width; a height on its own
                // does not change it.
                container.PreferredWidth = width;
            }
            ReadCanCustomizeAttribute(node, container);
            // Command attributes apply to the TextBoxX, while customizing is read onto the
            // container.
            ReadCommandAttributes(node, textBox);

            if (!multiLine)
            {
                textBox.KeyPress += new KeyPressEventHandler(textBox_KeyPress);
                // The anonymous handler removes a new delegate instance. The removal still works
                // because delegates to the same static method compare equal.
                textBox.Disposed += delegate { textBox.KeyPress -= new KeyPressEventHandler(textBox_KeyPress); };
            }


        }

        static void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking the carriage return as handled keeps it from reaching the control's default
            // key processing, so Enter adds nothing to a single-line box.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            if (component is TextBoxItem)
            {
                TextBoxItem textBox = component as TextBoxItem;
                using (new XmlWriteElement(writer, "textBox"))
                {
                    writer.WriteAttributeString("id", textBox.Name);
                    writer.WriteAttributeString("width", textBox.Size.Width.ToString());
                    writer.WriteAttributeString("height", textBox.Size.Height.ToString());
                    // A TextBoxItem is written as single-line in every case.
                    writer.WriteAttributeString("multiline", "false");
                    WriteCommandAttributes(writer, textBox);
                }
            }
            else if (component is TextBoxX)
            {
                TextBoxX textBox = component as TextBoxX;
                using (new XmlWriteElement(writer, "textBox"))
                {
                    writer.WriteAttributeString("id", textBox.Name);
                    writer.WriteAttributeString("width", textBox.Size.Width.ToString());
                    writer.WriteAttributeString("height", textBox.Size.Height.ToString());
                    // For a TextBoxX, the flag follows the control's Multiline property, which
                    // CreateTextBox reads back through the multiline attribute.
                    writer.WriteAttributeString("multiline", textBox.Multiline ? "true" : "false");
                    WriteCommandAttributes(writer, textBox);
                }
            }

        }
    }
}
