/*
 * Reads and writes text boxes hosted in the ribbon. CreateTextBox places a TextBoxX inside an
 * AutoSizeControlContainerItem and sizes it. It then applies anchoring, customization and command
 * attributes, and for single-line boxes it hooks a key handler that swallows Enter. Write accepts
 * either a TextBoxItem or a TextBoxX and emits the same textBox element for both; only the
 * multiline value is written differently.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Xml;
using System.ComponentModel;

using System.Drawing;
using System.Windows.Forms;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V18
{
    public class TextBoxXml: ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, System.Xml.XmlNode node)
        {
            CreateTextBox(parentSubItems, node);
        }

        private static void CreateTextBox(SubItemsCollection parentSubItems, System.Xml.XmlNode node)
        {
            // Read first because it decides both the Multiline setting and whether the Enter
            // handler is attached.
            bool multiline = ReadBooleanAttribute(node, "multiline");
            AutoSizeControlContainerItem container = DemandComponent<AutoSizeControlContainerItem>(parentSubItems, node);

            TextBoxX textBox = new TextBoxX();
            textBox.Border.Class = "TextBoxBorder";
            textBox.Multiline = multiline;

            container.Control = textBox;

            int width = ReadSizeAttribute(node, "width", -1);
            int height = ReadSizeAttribute(node, "height", -1);
            // Missing dimensions keep the TextBoxX's current size; e.g. height 40 alone keeps the
            // current width.
            if( width > 0 || height > 0) {textBox.Size = new Size(width > 0 ? width : textBox.Width, height > 0 ? height : textBox.Height);}

            container.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);
            if (width > 0) { container.PreferredWidth = width; }

            ReadCanCustomizeAttribute(node, container);
            // Commands bind to the inner TextBoxX, which holds the text, while customization goes
            // to the container.
            ReadCommandAttributes( node, textBox );

            if (!multiline)
            {
                textBox.KeyPress += textBox_KeyPress;
                // The anonymous Disposed delegate captures textBox and removes the static handler
                // when the box is disposed.
                textBox.Disposed += delegate {
                    textBox.KeyPress -= textBox_KeyPress;
                };
            }
        }
        
        private static void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking the carriage return as handled stops Enter from being typed into single-line
            // boxes.
            if(e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        public void Write(System.Xml.XmlWriter writer, System.ComponentModel.IComponent component)
        {
            var textBoxItem = component as DevComponents.DotNetBar.TextBoxItem;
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

            // This pattern match covers the TextBoxX that CreateTextBox builds; any other
            // component writes nothing.
            if (component is TextBoxX textBox)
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
