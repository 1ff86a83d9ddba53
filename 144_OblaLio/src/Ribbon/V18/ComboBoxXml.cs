/*
 * Reads a "comboBox" element into an AutoSizeComboBoxItem found or created by id. It applies
 * width, alignment, item height, font mode, editability and drop-down height, and makes the Enter
 * key inert. Only after those steps does it bind the command. Items come from child "item" labels
 * unless a command state of type ComboBoxStateInternal or a DataSource already supplies them.
 * Write emits id, width, itemHeight, type and command attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V18
{
	using IComponent = System.ComponentModel.IComponent;
	public class ComboBoxXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
		    var comboBox = (AutoSizeComboBoxItem)DemandComponent<AutoSizeComboBoxItem>(parentSubItems, node);
			comboBox.IsStandalone = true;
			// custom attributes
			string width = ReadAttribute(node, "width");
			if (!string.IsNullOrEmpty(width))
			{
				// The same width also becomes PreferredWidth, so the auto-size logic starts from
				// the declared width.
				comboBox.ComboWidth = Convert.ToInt32(width);
				comboBox.PreferredWidth = comboBox.ComboWidth;
			}
			comboBox.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);
			string itemHeight = ReadAttribute(node, "itemHeight");
			if (!string.IsNullOrEmpty(itemHeight))
			{
				comboBox.ItemHeight = Convert.ToInt32(itemHeight);
			}
			string type = ReadAttribute(node, "type");
			if (!string.IsNullOrEmpty(type))
			{
				comboBox.FontCombo = EqualNames(type, "font");
			}
            
			// An absent textEditable gives false and so DropDownList, which limits the user to the
			// listed items.
			bool textEditable = ReadBooleanAttribute(node, "textEditable");
			comboBox.DropDownStyle = textEditable
				? ComboBoxStyle.DropDown
				: ComboBoxStyle.DropDownList;

			int dropDownHeight = ReadSizeAttribute(node, "dropDownHeight");
			if (dropDownHeight != -1)
			{
				comboBox.DropDownHeight = dropDownHeight;
			}

		    comboBox.ComboBoxEx.KeyPress += comboBox_KeyPress;
		    // The handler is removed when the item is disposed, so the combo's KeyPress event
		    // keeps no reference to it after disposal.
		    comboBox.Disposed += (a, b) => comboBox.ComboBoxEx.KeyPress -= comboBox_KeyPress;

			// Read this after the rest of the properties are set because UICommand may want to set combo items	
			var command = ReadCommandAttributes(node, comboBox);
			// Client setting up the command on its own or setup in DataSource
			if (command?.ControlStateInternal is ComboBoxStateInternal || comboBox.ComboBoxEx.DataSource != null) return;
				
			// Takes the "label" of each child element named "item", matched case-insensitively,
			// and keeps only labels that StringHelper.IsSignificant accepts.
			string[] items = node.ChildNodes.Cast<XmlNode>()
				.Where(childNode => EqualNames(childNode.Name, "item"))
				.Select(childNode => ReadAttribute(childNode, "label"))
				.Where(label => StringHelper.IsSignificant(label)).ToArray();

			// Clearing first keeps an existing combo reused by id from gaining duplicates when it
			// is read again.
			comboBox.Items.Clear();
			comboBox.Items.AddRange(items);

			if (command != null)
			{
				// The command's initial state depends on editability. An editable combo starts
				// with the command's text. A list-only combo starts with index 0, or -1 when there
				// are no items. Example: three items, not editable, gives selected index 0.
				command.ControlStateInternal = textEditable
					? new ComboBoxStateInternal(items, command.Text)
					: new ComboBoxStateInternal(items, items.Length > 0 ? 0 : -1);
			}
		}

        // Omit pressing enter key
        static void comboBox_KeyPress
            (object sender, 
            KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                e.Handled = true;
        }

		public void Write(XmlWriter writer, IComponent component)
		{
			ComboBoxItem comboBoxItem = (ComboBoxItem)component;
			using (new XmlWriteElement(writer, "comboBox"))
			{
				writer.WriteAttributeString("id", comboBoxItem.Name);
				writer.WriteAttributeString("width", comboBoxItem.ComboWidth.ToString());
				writer.WriteAttributeString("itemHeight", comboBoxItem.ItemHeight.ToString());
				// The type attribute is always written. "default" reads back as non-font, because
				// Read sets FontCombo only when the type equals "font".
				writer.WriteAttributeString("type", comboBoxItem.FontCombo ? "font" : "default");
				WriteCommandAttributes(writer, comboBoxItem);
			}
		}
    }
}
