namespace OblaLio.Ribbon.V19
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;
    using DevComponents.DotNetBar;
    using OblaLio.UICommands;

    /// <summary>
    /// Read and write a combo box from/to XML.
    /// Combo boxes can display a list of choices from which the user can select a single item.
    /// In the normal case where <c>textEditable</c> is false, the user cannot enter their own
    /// text in the combo box edit field.
    /// It is also possible to make the combo box create its list of choices directly from a list of
    /// commands by setting <c>textEditable</c> to false and mapping the combo box to a command -
    /// see the XML options detail below.
    /// </summary>
    /// <example>
    /// An example of how to use a combo box is as follows:
    /// <code source="..\XmlFiles\ComboBoxExample.xml" language="xml">
    /// </code>
    /// </example>
    /// <argument name="typeName">
    /// Name of this item type in the ribbon schema: <c>comboBox</c>
    /// </argument>
    /// <argument name="id">
    /// Unique ID of this item
    /// </argument>
    /// <argument name="type">
    /// Defines the pre-populated content of the combo box. Can be either "default" or "font"
    /// </argument>
    /// <argument name="command">
    /// Set to the name of a valid <see cref="UICommand"/>
    /// associated with the document owner of this panel, using the same method as for buttons.
    /// The commands <see cref="UICommand.TextList"/>, 
    /// <see cref="UICommand.Text"/>, and <see cref="UICommand.IntValue"/> can be set by the user
    /// codeblock, and OblaLio will create the combo box list, set the selected value, and
    /// handle callbacks from the framework.
    /// </argument>
    /// <example>
    /// An example of how to dynamically populate a combo box is as follows:
    /// <code source="..\XmlFiles\ComboBoxExample2.xml" language="xml">
    /// </code>
    /// </example>
    /// <argument name="width">Width in pixels of the combo box</argument>
    /// <argument name="itemHeight">Height in pixels of each item in the combo box list</argument>
    /// <argument name="anchorRight">If the combo is in a group, true to set <c>true</c> and the
    /// combo box will be at the right side of its group.  Set to "false" or omit otherwise.
    /// </argument>
    /// <argument name="dropDownHeight">Height in pixels of the open combo box list</argument>
    /// <argument name="textEditable">For a combo box with a command, true to set the content of
    /// the combo box to a TextList string exactly as set in the command and still display the
    /// selected item in the user interface, or false to convert the TextList string into command
    /// items. With the exception of the combo box for font selection, command combo boxes should
    /// usually have a value of false for this argument.
    /// </argument>
    /// <category>Ribbon</category>
    public class ComboBoxXml : ItemXml
    {
        /// <summary>
        /// Reads this item from XML.
        /// </summary>
        /// <param name="parentSubItems">Parent element</param>
        /// <param name="node">XML element</param>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            // The combo box is found or created under the parent and marked standalone before any
            // attribute is applied.
            var comboBox = DemandComponent<AutoSizeComboBoxItem>(parentSubItems, node);
            comboBox.IsStandalone = true;
            var width = ReadAttribute(node, "width");
            if (!string.IsNullOrEmpty(width))
            {
                comboBox.ComboWidth = Convert.ToInt32(width);
                // PreferredWidth mirrors ComboWidth so layout uses the width from XML; when width
                // is absent both keep their existing values.
                comboBox.PreferredWidth = comboBox.ComboWidth;
            }

            comboBox.AnchorRight = ReadBooleanAttribute(node, "anchorRight");

            var itemHeight = ReadAttribute(node, "itemHeight");
            if (!string.IsNullOrEmpty(itemHeight))
            {
                comboBox.ItemHeight = Convert.ToInt32(itemHeight);
            }

            var type = ReadAttribute(node, "type");
            if (!string.IsNullOrEmpty(type))
            {
                // Any type other than "font" (case per EqualNames) clears FontCombo; an absent
                // type leaves it unchanged.
                comboBox.FontCombo = EqualNames(type, "font");
            }

            var textEditable = ReadBooleanAttribute(node, "textEditable");
            // Only textEditable true lets the user type into the edit field; otherwise the list is
            // pick-only.
            comboBox.DropDownStyle = textEditable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;

            var dropDownHeight = ReadSizeAttribute(node, "dropDownHeight", -1);
            // -1 is the sentinel for an absent dropDownHeight, which keeps the control's own
            // height.
            if (dropDownHeight != -1)
            {
                comboBox.DropDownHeight = dropDownHeight;
            }

            // Enter is swallowed on the inner combo box; the handler is removed when the item is
            // disposed so the static handler does not keep it reachable.
            comboBox.ComboBoxEx.KeyPress += comboBox_KeyPress;
            comboBox.Disposed += (a, b) =>
                {
                    comboBox.ComboBoxEx.KeyPress -= comboBox_KeyPress;
                };

            var command = ReadCommandAttributes(node, comboBox);
            var combo = command != null ? command.ControlStateInternal as ComboBoxStateInternal : null;
            // When the command already carries a combo state, or the list is data bound, the
            // command drives the content and child item elements are ignored.
            if (combo != null || comboBox.ComboBoxEx.DataSource != null)
            {
                return;
            }

            // Only child elements named item with a significant label become list entries; the
            // order in the XML is kept.
            var items =
                node.ChildNodes.Cast<XmlNode>().Where(childNode => EqualNames(childNode.Name, "item")).
                    Select(childNode => ReadAttribute(childNode, "label")).
                    Where(label => label.IsSignificant()).ToArray();
            comboBox.Items.Clear();
            comboBox.Items.AddRange(items);

            if (command != null)
            {
                if (textEditable)
                {
                    // Editable combo boxes start with the command's current text rather than a
                    // selected index.
                    command.ControlStateInternal = new ComboBoxStateInternal(items, command.Text);
                }
                else if (items.Length > 0)
                {
                    // A non-editable list selects its first entry; with no entries the index is
                    // -1, meaning nothing selected.
                    command.ControlStateInternal = new ComboBoxStateInternal(items, 0);
                }
                else
                {
                    command.ControlStateInternal = new ComboBoxStateInternal(items, -1);
                }
            }
        }

        private static void comboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter is marked handled so it is not processed further by the control.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Writes this item as XML.
        /// </summary>
        /// <param name="writer">XML stream</param>
        /// <param name="component">Item to be saved</param>
        public void Write(XmlWriter writer, IComponent component)
        {
            var item = (ComboBoxItem)component;
            using (new XmlWriteElement(writer, "comboBox"))
            {
                writer.WriteAttributeString("id", item.Name);
                // Only id, width, itemHeight, type and command attributes are written;
                // textEditable, anchorRight, dropDownHeight and child items are not saved.
                writer.WriteAttributeString("width", item.ComboWidth.ToString());
                writer.WriteAttributeString("itemHeight", item.ItemHeight.ToString());
                writer.WriteAttributeString("type", item.FontCombo ? "font" : "default");
                WriteCommandAttributes(writer, item);
            }
        }
    }
}
