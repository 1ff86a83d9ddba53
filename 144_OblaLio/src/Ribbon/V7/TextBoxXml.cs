/*
 * Holds readers and writers for two simple ribbon items, neither of which reads child nodes.
 * LabelXml maps a LabelItem to a "label" element with width, alignment and command. TextBoxXml
 * fills a ControlContainerItem with a new TextBoxX built from a "textBox" element. Its Write turns
 * either a TextBoxItem or a TextBoxX back into that same element. Both classes obtain their item
 * through DemandComponent under the parent's sub-items.
 */
using System;
using System.ComponentModel;
using System.Xml;

using DevComponents.DotNetBar;
using OblaLio.Ribbon.V8;
using DevComponents.DotNetBar.Controls;

namespace OblaLio.Ribbon.V7
{
    using IComponent = System.ComponentModel.IComponent;
    public class LabelXml : ItemXml
    {
        #region Read

        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            CreateLabel(parentSubItems, node);
        }

        static LabelItem CreateLabel(SubItemsCollection parentSubItems, XmlNode node)
        {
            LabelItem label = DemandComponent<LabelItem>(parentSubItems, node);

            ReadCommandAttributes(node, label);
            int width = ReadSizeAttribute(node, "width");
            // A width of zero, or a negative ReadSizeAttribute result, keeps the label's current
            // width.
            if (width > 0)
            {
                label.Width = Convert.ToInt32(width);
            }
            string labelAlignment = ReadAttribute(node, "align");
            if (!string.IsNullOrEmpty(labelAlignment))
            {
                // Enum.Parse is called with ignoreCase, so the lower-cased "near", "center" or
                // "far" that Write emits maps back. An unknown name throws ArgumentException.
                label.TextAlignment = (System.Drawing.StringAlignment)(Enum.Parse(typeof(System.Drawing.StringAlignment), labelAlignment, true));
            }
            return label;
        }

        #endregion

        #region Write

        public void Write(XmlWriter writer, IComponent component)
        {
            LabelItem label = (LabelItem)component;

            using (new XmlWriteElement(writer, "label"))
            {
                writer.WriteAttributeString("id", label.Name);
                writer.WriteAttributeString("width", label.Size.Width.ToString());
                writer.WriteAttributeString("text", label.Text);
                writer.WriteAttributeString("align", label.TextAlignment.ToString().ToLower());
                // The label writes only the command name itself instead of calling
                // WriteCommandAttributes as the other writers do.
                OblaLio.UICommands.UICommand command = GetCommand(label);
                if (command != null)
                {
                    writer.WriteAttributeString("command", command.CommandName);
                }

            }
        }

        #endregion
    }

    public class TextBoxXml : ItemXml
    {
        #region Read

        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            CreateTextBox(parentSubItems, node);
        }

        static void CreateTextBox(SubItemsCollection parentSubItems, XmlNode node)
        {
            // A fresh TextBoxX is built on every read and set as the container's control, so a
            // control the container already held is replaced.
            bool multiline = ReadBooleanAttribute(node, "multiline");

            ControlContainerItem container = DemandComponent<ControlContainerItem>(parentSubItems, node);

            DevComponents.DotNetBar.Controls.TextBoxX textBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            textBox.Border.Class = "TextBoxBorder";
            textBox.Multiline = multiline;
            container.Control = textBox;

            int width = ReadSizeAttribute(node, "width");
            int height = ReadSizeAttribute(node, "height");
            // Unlike the gallery, one positive dimension is enough here. The other keeps the
            // control's size.
            if (width > 0 || height > 0)
            {
                textBox.Size = new System.Drawing.Size(width > 0 ? width : textBox.Width, height > 0 ? height : textBox.Height);
            }

            // Command attributes go to the inner TextBoxX, not to the ControlContainerItem
            // returned by DemandComponent.
            ReadCommandAttributes(node, textBox);
        }

        #endregion

        #region Write

        public void Write(XmlWriter writer, IComponent component)
        {
            // A TextBoxItem is always written with multiline "false", while a TextBoxX reports its
            // own setting. A component of any other type writes nothing.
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
                }
                return;
            }

            DevComponents.DotNetBar.Controls.TextBoxX textBox = component as DevComponents.DotNetBar.Controls.TextBoxX;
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
            }
        }

        #endregion
    }
}
