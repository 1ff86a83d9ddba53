/*
 * Builds a combo box item from an XML element and writes one back out. Read sizes and styles the
 * box from attributes, makes the Enter key inert, and binds the command. It fills the list from
 * child "item" elements only when neither the command's stored state nor a data source has already
 * supplied items. When a command is bound, the labels just read are stored on it as a
 * ComboBoxStateInternal, so a later Read for the same command skips repopulating. Write emits
 * fewer attributes than Read accepts.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V21
{
    using IComponent = System.ComponentModel.IComponent;
    /// <summary>
    /// Xml serialization for ComboBoxes
    /// </summary>
    public class ComboBoxXml : ItemXml
    {
        /// <summary>
        /// Read items from an Xml element for a group.
        /// </summary>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            var comboBox = DemandComponent<AutoSizeComboBoxItem>(parentSubItems, node);
            comboBox.IsStandalone = true;

            var width = ReadAttribute(node, "width");
            if (!string.IsNullOrEmpty(width))
            {
                comboBox.ComboWidth = Convert.ToInt32(width);
                comboBox.PreferredWidth = comboBox.ComboWidth;
            }

            comboBox.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);

            var itemHeight = ReadAttribute(node, "itemHeight");
            if (!string.IsNullOrEmpty(itemHeight))
            {
                comboBox.ItemHeight = Convert.ToInt32(itemHeight);
            }

            var type = ReadAttribute(node, "type");
            if (!string.IsNullOrEmpty(type))
            {
                // Any type other than "font" turns font mode off; with no type attribute the flag
                // keeps its current value.
                comboBox.FontCombo = EqualNames(type, "font");
            }
            var isEditable = ReadBooleanAttribute(node, "textEditable");
            // Editable boxes use DropDown, which lets the user type; otherwise DropDownList limits
            // the choice to the list. The same flag later picks which ComboBoxStateInternal is
            // built.
            comboBox.DropDownStyle = isEditable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            // -1 is passed in and then tested as the sign that no dropDownHeight was given, in
            // which case the control's own height is kept.
            var dropDownHeight = ReadSizeAttribute(node, "dropDownHeight", -1);
            if (dropDownHeight != -1)
            {
                comboBox.DropDownHeight = dropDownHeight;
            }

            comboBox.ComboBoxEx.KeyPress += comboBox_KeyPress;

            // The handler is removed when the item is disposed, so the ComboBoxEx no longer holds
            // the subscription.
            comboBox.Disposed += (a, b) =>
            {
                comboBox.ComboBoxEx.KeyPress -= comboBox_KeyPress;
            };

            // The result may be null when no command is bound, which both the null-conditional
            // check below and the later null test allow for.
            var command = ReadCommandAttributes(node, comboBox);

            // This box has already been populated
            if (command?.ControlStateInternal as ComboBoxStateInternal != null || comboBox.ComboBoxEx.DataSource != null)
                return;

            var children = from XmlNode childNode in node.ChildNodes
                           where EqualNames(childNode.Name, "item")
                           select ReadAttribute(childNode, "label");

            // Only labels passing IsSignificant are kept; child items with other labels are
            // dropped before anything is added.
            var newItems = children.Where(label => label.IsSignificant()).ToArray();

            // Clearing first means the list is replaced rather than appended to if the item
            // already held entries.
            comboBox.Items.Clear();
            comboBox.Items.AddRange(newItems);

            if (command != null)
            {
                // Editable boxes remember the command's text. Other boxes remember a selected
                // index: 0 when there are items (three labels still give index 0) and -1 for an
                // empty list.
                command.ControlStateInternal = isEditable ?
                    new ComboBoxStateInternal(newItems, command.Text) :
                    new ComboBoxStateInternal(newItems, newItems.Length > 0 ? 0 : -1);
            }
        }

        /// <summary>
        /// Marking Enter as handled stops the combo box from acting on that key any further.
        /// </summary>
        static void comboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Write a combobox to Xml.
        /// </summary>
        public void Write(XmlWriter writer, IComponent component)
        {
            // This is a direct cast, so a component of another type throws InvalidCastException.
            var comboBox = (ComboBoxItem)component;
            using (new XmlWriteElement(writer, "comboBox"))
            {
                writer.WriteAttributeString("id", comboBox.Name);
                // Only id, width, itemHeight, type and the command attributes are written;
                // anchorRight, textEditable, dropDownHeight and item children are not emitted.
                writer.WriteAttributeString("width", comboBox.ComboWidth.ToString());
                writer.WriteAttributeString("itemHeight", comboBox.ItemHeight.ToString());
                writer.WriteAttributeString("type", comboBox.FontCombo ? "font" : "default");
                WriteCommandAttributes(writer, comboBox);
            }
        }
    }
}
