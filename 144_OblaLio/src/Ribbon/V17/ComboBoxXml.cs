/*
 * Sets up a combo box from a "comboBox" element and writes one back out. Read applies the sizing
 * and style attributes and swallows Enter key presses. It then binds a command and fills the list
 * from child "item" labels, but only when neither the command's state nor a data source already
 * supplies the items. Write emits the id, width, item height, type and command data.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V17
{
    using IComponent = System.ComponentModel.IComponent;
    public class ComboBoxXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            AutoSizeComboBoxItem comboBox = DemandComponent<AutoSizeComboBoxItem>(parentSubItems, node);
            comboBox.IsStandalone = true;

            string width = ReadAttribute(node, "width");
            if (!string.IsNullOrEmpty(width))
            {
                // Convert.ToInt32 throws FormatException for non-numeric text. The same width also
                // becomes the preferred width.
                comboBox.ComboWidth = Convert.ToInt32(width);
                comboBox.PreferredWidth = comboBox.ComboWidth;
            }
            comboBox.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);
            string itemHeight = ReadAttribute(node, "itemHeight");
            if (!string.IsNullOrEmpty(itemHeight))
                comboBox.ItemHeight = Convert.ToInt32(itemHeight);
            string type = ReadAttribute(node, "type");
            if (!string.IsNullOrEmpty(type))
                comboBox.FontCombo = EqualNames(type, "font");
            // A missing attribute reads as false, so combo boxes default to a non-editable
            // DropDownList.
            bool isEditable = ReadBooleanAttribute(node, "textEditable");
            comboBox.DropDownStyle = isEditable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            int dropDownHeight = ReadSizeAttribute(node, "dropDownHeight", -1);
            if (dropDownHeight != -1)
                comboBox.DropDownHeight = dropDownHeight;

            comboBox.ComboBoxEx.KeyPress += comboBox_KeyPress;
            // Unsubscribes when the item is disposed, so the handler does not stay attached to the
            // inner control.
            comboBox.Disposed += delegate { comboBox.ComboBoxEx.KeyPress -= comboBox_KeyPress; };

            UICommand uiCommand = ReadCommandAttributes(node, comboBox);
            // If the command already holds combo state, its item list is kept and the XML items
            // are not applied.
            if (uiCommand?.ControlStateInternal is ComboBoxStateInternal) return;
            if (comboBox.ComboBoxEx.DataSource != null) return;

            // Text and comment nodes have names such as "#text", so only "item" elements pass this
            // filter. Labels that StringHelper.IsSignificant rejects are dropped.
            var itemValues =
                from XmlNode childNode in node.ChildNodes.Cast<XmlNode>()
                where EqualNames(childNode.Name, "item")
                let label = ReadAttribute(childNode, "label")
                where StringHelper.IsSignificant(label)
                select label;
            string[] items = itemValues.ToArray();

            comboBox.Items.Clear();
            comboBox.Items.AddRange(items);
            // Editable combo boxes start from the command's text. Others select index 0, or -1
            // when the list is empty. Example: three items, not editable, gives selection 0.
            if (uiCommand != null)
                uiCommand.ControlStateInternal = isEditable
                    ? new ComboBoxStateInternal(items, uiCommand.Text)
                    : new ComboBoxStateInternal(items, items.Length > 0 ? 0 : -1);
        }

        private static void comboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                e.Handled = true;
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            ComboBoxItem item = (ComboBoxItem)component;
            using (XmlWriteElement element = new XmlWriteElement(writer, "comboBox"))
            {
                writer.WriteAttributeString("id", item.Name);
                writer.WriteAttributeString("width", item.ComboWidth.ToString());
                writer.WriteAttributeString("itemHeight", item.ItemHeight.ToString());
                // "default" reads back as FontCombo false, because Read only tests for "font".
                writer.WriteAttributeString("type", item.FontCombo ? "font" : "default");
                WriteCommandAttributes(writer, item);
            }
        }
    }
}
