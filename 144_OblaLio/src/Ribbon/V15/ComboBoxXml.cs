/*
 * Turns combo box nodes into AutoSizeComboBoxItem instances and writes them back as "comboBox"
 * elements. Read sets the size, font mode, edit style and drop-down height, stops Enter from
 * reaching the combo box and binds the command. It then fills the list from the labels of child
 * "item" nodes, unless the command state or a data source already supplies the items. When it
 * fills the list, it also gives the command a ComboBoxStateInternal built from the same labels.
 */
namespace OblaLio.Ribbon.V15
{
    using DevComponents.DotNetBar;
    using OblaLio.UICommands;
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;

    public class ComboBoxXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            AutoSizeComboBoxItem item = DemandComponent<AutoSizeComboBoxItem>(parentSubItems, node);
            item.IsStandalone = true;
            string width = ItemXml.ReadAttribute(node, "width");
            if (!string.IsNullOrEmpty(width))
            {
                // Convert.ToInt32 throws a FormatException on non-numeric text. ComboWidth and
                // PreferredWidth receive the same value.
                item.ComboWidth = Convert.ToInt32(width);
                item.PreferredWidth = new int?(item.ComboWidth);
            }
            item.AnchorRight = ItemXml.ReadBooleanAttribute(node, "anchorRight", false);
            string itemHeight = ItemXml.ReadAttribute(node, "itemHeight");
            if (!string.IsNullOrEmpty(itemHeight))
            {
                item.ItemHeight = Convert.ToInt32(itemHeight);
            }
            string type = ItemXml.ReadAttribute(node, "type");
            if (!string.IsNullOrEmpty(type))
            {
                // Any non-empty type other than "font" turns FontCombo off, so the "default"
                // written by Write reads back as a normal combo.
                item.FontCombo = ItemXml.EqualNames(type, "font");
            }
            bool readOnly = ItemXml.ReadBooleanAttribute(node, "textEditable");
            // A true textEditable gives an editable DropDown; false or absent gives a pick-only
            // DropDownList.
            item.DropDownStyle = readOnly ? System.Windows.Forms.ComboBoxStyle.DropDown : System.Windows.Forms.ComboBoxStyle.DropDownList;
            int dropDownHeight = ItemXml.ReadSizeAttribute(node, "dropDownHeight", -1);
            if (dropDownHeight != -1)
            {
                item.DropDownHeight = dropDownHeight;
            }
            // comboBox_KeyPress swallows Enter key presses, and the handler is removed when the
            // item is disposed.
            item.ComboBoxEx.KeyPress += new KeyPressEventHandler(comboBox_KeyPress);
            item.Disposed += delegate (object a, EventArgs b) {
                item.ComboBoxEx.KeyPress -= new KeyPressEventHandler(comboBox_KeyPress);
            };
            UICommand uiCommand = ItemXml.ReadCommandAttributes(node, item);
            // An existing ComboBoxStateInternal or a bound DataSource means the items come from
            // elsewhere, so the XML list is skipped.
            if ((uiCommand?.ControlStateInternal as ComboBoxStateInternal) != null || (item.ComboBoxEx.DataSource != null))
            {
                return;
            }
            // Labels that StringHelper.IsSignificant rejects are dropped and never become entries.
            string[] items = (from n in node.ChildNodes.Cast<XmlNode>()
                              where ItemXml.EqualNames(n.Name, "item")
                              select ItemXml.ReadAttribute(n, "label") into label
                              where StringHelper.IsSignificant(label)
                              select label).ToArray<string>();
            item.Items.Clear();
            item.Items.AddRange(items);
            if (uiCommand != null)
            {
                // Editable combos start from the command's text, while pick-only ones select the
                // first entry. For example, three labels give index 0 and an empty list gives -1.
                uiCommand.ControlStateInternal = readOnly ? new ComboBoxStateInternal(items, uiCommand.Text) : new ComboBoxStateInternal(items, (items.Length > 0) ? 0 : -1);
            }
        }

        private static void comboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        public void Write(XmlWriter writer, System.ComponentModel.IComponent component)
        {
            ComboBoxItem item = (ComboBoxItem) component;
            using (new XmlWriteElement(writer, "comboBox"))
            {
                writer.WriteAttributeString("id", item.Name);
                writer.WriteAttributeString("width", item.ComboWidth.ToString());
                writer.WriteAttributeString("itemHeight", item.ItemHeight.ToString());
                writer.WriteAttributeString("type", item.FontCombo ? "font" : "default");
                WriteCommandAttributes(writer, item);
            }
        }
    }
}
