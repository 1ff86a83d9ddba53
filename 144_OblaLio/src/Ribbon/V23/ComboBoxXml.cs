/*
 * Reads a comboBox XML element into an AutoSizeComboBoxItem added to the parent collection,
 * applying width, item height, font type, editability and drop-down height, and writes a
 * ComboBoxItem back as a comboBox element. When reading, list entries come from the labels of
 * child item elements, but only if the bound command's state is not already a
 * ComboBoxStateInternal and the combo has no data source. The same labels then seed a new
 * ComboBoxStateInternal on the command. Enter key presses in the embedded combo are swallowed, and
 * the handler is detached when the item is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.UICommands;
using System.ComponentModel;

namespace OblaLio.Ribbon.V23
{
	using IComponent = System.ComponentModel.IComponent;
	/// <summary>
	/// This class defines how to read/write in XML a ComboBoxItem instance
	/// </summary>
	public class ComboBoxXml : ItemXml
	{
		#region IItemXml Members

		/// <summary>
		/// Reads a XML node to create and add the child item to the parent
		/// </summary>
		/// <param name="parentSubItems">The parent SubItems collection</param>
		/// <param name="node">The XML node defining the child item</param>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			AutoSizeComboBoxItem autoSizeComboBoxItem = DemandComponent<AutoSizeComboBoxItem>(parentSubItems, node);
			autoSizeComboBoxItem.IsStandalone = true;

			string width = ReadAttribute(node, "width");
			if (!string.IsNullOrEmpty(width))
			{
				autoSizeComboBoxItem.ComboWidth = Convert.ToInt32(width);
				// PreferredWidth mirrors ComboWidth so the auto-size item starts at the declared
				// width.
				autoSizeComboBoxItem.PreferredWidth = autoSizeComboBoxItem.ComboWidth;
			}

			autoSizeComboBoxItem.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);

			string itemHeight = ReadAttribute(node, "itemHeight");
			if (!string.IsNullOrEmpty(itemHeight))
			{
				autoSizeComboBoxItem.ItemHeight = Convert.ToInt32(itemHeight);
			}

			string comboType = ReadAttribute(node, "type");
			if (!string.IsNullOrEmpty(comboType))
			{
				autoSizeComboBoxItem.FontCombo = EqualNames(comboType, "font");
			}

			bool textEditable = ReadBooleanAttribute(node, "textEditable");
			// A missing or false textEditable gives DropDownList, which allows selection but not
			// typing.
			autoSizeComboBoxItem.DropDownStyle = textEditable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;

			int dropDownHeight = ReadSizeAttribute(node, "dropDownHeight", -1);
			if (dropDownHeight != -1)
			{
				autoSizeComboBoxItem.DropDownHeight = dropDownHeight;
			}

			// The Disposed lambda below removes this static handler, so the combo keeps no
			// subscription after disposal.
			autoSizeComboBoxItem.ComboBoxEx.KeyPress += comboBox_KeyPress;
			autoSizeComboBoxItem.Disposed += (sender, args) =>
			{
				autoSizeComboBoxItem.ComboBoxEx.KeyPress -= comboBox_KeyPress;
			};

			UICommand command = ReadCommandAttributes(node, autoSizeComboBoxItem);
			// Existing combo state or a data source already supplies the entries, so any child
			// item elements are ignored.
			if (command?.ControlStateInternal as ComboBoxStateInternal != null || autoSizeComboBoxItem.ComboBoxEx.DataSource != null)
			{
				return;
			}

			// Only item children whose label passes IsSignificant are kept, in document order.
			string[] items = (from childNode in node.ChildNodes.Cast<XmlNode>()
							  where EqualNames(childNode.Name, "item")
							  select ReadAttribute(childNode, "label")
							  into label
							  where label.IsSignificant()
							  select label).ToArray();
			autoSizeComboBoxItem.Items.Clear();
			autoSizeComboBoxItem.Items.AddRange(items);
			if (command != null)
			{
				// Editable combos seed the state with the command's text; non-editable ones seed a
				// selected index, 0 when there are items and -1 for an empty list.
				command.ControlStateInternal = textEditable ? (ControlStateInternal)new ComboBoxStateInternal(items, command.Text) : new ComboBoxStateInternal(items, items.Length != 0 ? 0 : -1);
			}
		}

		static void comboBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Marking Enter as handled keeps the carriage return from reaching the combo's default
			// key processing.
			if (e.KeyChar == '\r')
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Writes the child item as a XML node in the parent XML node
		/// </summary>
		/// <param name="writer">The XML writer</param>
		/// <param name="component">The child item to write as XML</param>
		public void Write(XmlWriter writer, IComponent component)
		{
			ComboBoxItem comboBoxItem = (ComboBoxItem)component;
			using (new XmlWriteElement(writer, "comboBox"))
			{
				writer.WriteAttributeString("id", comboBoxItem.Name);
				writer.WriteAttributeString("width", comboBoxItem.ComboWidth.ToString());
				writer.WriteAttributeString("itemHeight", comboBoxItem.ItemHeight.ToString());
				// Read sets FontCombo only when type equals font, so the default value reads back
				// as false.
				writer.WriteAttributeString("type", comboBoxItem.FontCombo ? "font" : "default");
				WriteCommandAttributes(writer, comboBoxItem);
			}
		}

		#endregion
	}
}
