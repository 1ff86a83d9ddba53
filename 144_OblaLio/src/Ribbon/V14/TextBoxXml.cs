/*
 * Builds a text box: a TextBoxX hosted in an AutoSizeControlContainerItem. Read sets multiline,
 * size, right anchoring and customization, and attaches command attributes to the TextBoxX rather
 * than the host. Single-line boxes also get a KeyPress handler that marks Enter as handled, and
 * the handler is removed when the box is disposed. Write accepts either a TextBoxItem or a
 * TextBoxX and emits a "textBox" element for either.
 */
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using System.Windows.Forms;

namespace OblaLio.Ribbon.V14
{
    using IComponent = System.ComponentModel.IComponent;
    public class TextBoxXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            CreateTextBox(parentSubItems, node);
        }

        private static void CreateTextBox(
            SubItemsCollection parentSubItems,
            XmlNode node)
        {
            // The flag is read first because it goes into the TextBoxX initializer below.
            bool isMultiline = ReadBooleanAttribute(node, "multiline");

            var bic = DemandComponent<AutoSizeControlContainerItem>(parentSubItems, node);

            var textBox = new TextBoxX
            {
                Border = { Class = "TextBoxBorder" },
                Multiline = isMultiline
            };
            bic.Control = textBox;

            int w = ReadSizeAttribute(node, "width", -1);
            int h = ReadSizeAttribute(node, "height", -1);
            // A size is applied when either dimension is given; a missing one keeps the text box's
            // current value.
            if ((w > 0) || (h > 0))
            {
                textBox.Size = new Size((w > 0) ? w : textBox.Width, (h > 0) ? h : textBox.Height);
            }
            bic.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);
            if (w > 0)
            {
                // Only the width sets the host's PreferredWidth; a height alone changes the text
                // box but not the host's preferred width.
                bic.PreferredWidth = w;
            }
            ReadCanCustomizeAttribute(node, bic);
            // Commands are attached to the inner TextBoxX, which is the type the second branch of
            // Write handles.
            ReadCommandAttributes(node, textBox);

            if (!isMultiline)
            {
                // Only single-line boxes get the handler, so multiline boxes still accept Enter as
                // a line break.
                textBox.KeyPress += textBox_KeyPress;
                // The handler is static, and unhooking it on Disposed removes the subscription
                // when the control goes away.
                textBox.Disposed += delegate
                {
                    textBox.KeyPress -= textBox_KeyPress;
                };
            }
        }

        private static void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // If we disallow returns, we will pass them on to the rest of the interface.
            // This allows shortcut actions to work when the app is focused in the text
            // area.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            // A TextBoxItem is checked first and is always written with multiline="false".
            var textBoxItem = component as TextBoxItem;
            if (textBoxItem != null)
            {
                using (new XmlWriteElement(writer, "textBox"))
                {
                    writer.WriteAttributeString("id", textBoxItem.Name);
                    writer.WriteAttributeString("width", textBoxItem.Size.Width.ToString());
                    writer.WriteAttributeString("height", textBoxItem.Size.Height.ToString());
                    writer.WriteAttributeString("multiline", "false");
                    WriteCommandAttributes(writer, textBoxItem);
                }
                return;
            }
            // A TextBoxX writes its actual Multiline setting. A component of any other type makes
            // Write produce nothing.
            var textBox = component as TextBoxX;
            if (textBox != null)
            {
                using (new XmlWriteElement(writer, "textBox"))
                {
                    writer.WriteAttributeString("id", textBox.Name);
                    writer.WriteAttributeString("width", textBox.Size.Width.ToString());
                    writer.WriteAttributeString("height", textBox.Size.Height.ToString());
                    writer.WriteAttributeString("multiline", textBox.Multiline ? "true" : "false");
                    WriteCommandAttributes(writer, textBox);
                }
                return;
            }
        }
    }
}
