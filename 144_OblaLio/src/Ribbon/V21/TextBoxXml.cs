/*
 * Builds a text box from XML by placing a new TextBoxX inside a container item, and writes text
 * boxes back. Read takes multiline first, because it decides both the control's mode and whether
 * Enter is suppressed. It then applies size, anchoring, customization and the command. Write
 * accepts either a TextBoxItem or a TextBoxX and emits the same "textBox" element for both; any
 * other component writes nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace OblaLio.Ribbon.V21
{
    using IComponent = System.ComponentModel.IComponent;
    /// <summary>
    /// Serialization for text boxes.
    /// </summary>
    public class TextBoxXml : ItemXml
    {
        /// <summary>
        /// Read items from an Xml element for a group.
        /// </summary>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            CreateTextBox(parentSubItems, node);
        }

        private static void CreateTextBox(SubItemsCollection parentSubItems, XmlNode node)
        {
            // Read before the control is created, since it is applied to the new TextBoxX and
            // later decides whether the Enter handler is attached.
            var multiline = ReadBooleanAttribute(node, "multiline");

            var container = DemandComponent<AutoSizeControlContainerItem>(parentSubItems, node);
            var textBox = new TextBoxX();
            textBox.Border.Class = "TextBoxBorder";
            textBox.Multiline = multiline;
            container.Control = textBox;

            var width = ReadSizeAttribute(node, "width", -1);
            var height = ReadSizeAttribute(node, "height", -1);
            if (width > 0 || height > 0)
            {
                // If only one of width or height is given, the other keeps the control's size.
                textBox.Size = new System.Drawing.Size(width > 0 ? width : textBox.Width, height > 0 ? height : textBox.Height);
            }
            container.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);
            // Only an explicit width sets PreferredWidth.
            if (width > 0)
            {
                container.PreferredWidth = width;
            }
            ReadCanCustomizeAttribute(node, container);
            // The command is bound to the TextBoxX itself, while customization is read onto the
            // container.
            ReadCommandAttributes(node, textBox);

            // Multiline boxes need Enter to insert new lines, so the handler is attached only to
            // single-line boxes.
            if (!multiline)
            {
                textBox.KeyPress += textBox_KeyPress;

                // Unsubscribing on disposal detaches the static handler from the box.
                textBox.Disposed += (a, b) =>
                {
                    textBox.KeyPress -= textBox_KeyPress;
                };
            }
        }

        /// <summary>
        /// Prevent the single line textbox from propagating an OK command 
        /// when the user hits the enter key.
        /// </summary>
        static void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Write a textbox to Xml.
        /// </summary>
        public void Write(XmlWriter writer, IComponent component)
        {
            var textBox = component as TextBoxItem;
            if (textBox != null)
            {
                using (new XmlWriteElement(writer, "textBox"))
                {
                    writer.WriteAttributeString("id", textBox.Name);
                    writer.WriteAttributeString("width", textBox.Size.Width.ToString());
                    writer.WriteAttributeString("height", textBox.Size.Height.ToString());
                    // For a TextBoxItem, multiline is always written as "false".
                    writer.WriteAttributeString("multiline", false.ToString().ToLower());
                    WriteCommandAttributes(writer, textBox);
                }
            }
            else
            {
                // This branch covers the control Read creates, since Read places a TextBoxX inside
                // the container.
                var control = component as TextBoxX;
                if (control != null)
                {
                    using (new XmlWriteElement(writer, "textBox"))
                    {
                        writer.WriteAttributeString("id", control.Name);
                        writer.WriteAttributeString("width", control.Size.Width.ToString());
                        writer.WriteAttributeString("height", control.Size.Height.ToString());
                        // A TextBoxX writes its actual Multiline flag in lowercase.
                        writer.WriteAttributeString("multiline", control.Multiline.ToString().ToLower());
                        WriteCommandAttributes(writer, control);
                    }
                }
            }
        }
    }
}
