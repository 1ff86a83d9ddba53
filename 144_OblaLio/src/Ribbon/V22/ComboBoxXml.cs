/*
 * Configures an AutoSizeComboBoxItem from a comboBox element and writes one back as XML. Read
 * finds or appends the item by id, applies the size, type and editability attributes, hooks a key
 * handler and binds the command. It then fills the list from child item elements, unless the
 * command already carries combo state or the control has a data source.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;
using ComboBox = System.Windows.Forms.ComboBox;
namespace OblaLio.Ribbon.V22
{
	using IComponent = System.ComponentModel.IComponent;
	public class ComboBoxXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			AutoSizeComboBoxItem comboBox = ItemXml.DemandComponent<AutoSizeComboBoxItem>(parentSubItems, node);
			comboBox.IsStandalone = true;
			string width = ItemXml.ReadAttribute(node, "width");
			if (!string.IsNullOrEmpty(width))
			{
				// Sets both ComboWidth and PreferredWidth; a non-numeric value makes
				// Convert.ToInt32 throw.
				comboBox.ComboWidth = Convert.ToInt32(width);
				comboBox.PreferredWidth = new int?(comboBox.ComboWidth);
			}
			comboBox.AnchorRight = ItemXml.ReadBooleanAttribute(node, "anchorRight", false);
			string itemHeight = ItemXml.ReadAttribute(node, "itemHeight");
			if (!string.IsNullOrEmpty(itemHeight))
			{
				comboBox.ItemHeight = Convert.ToInt32(itemHeight);
			}
			string type = ItemXml.ReadAttribute(node, "type");
			if (!string.IsNullOrEmpty(type))
			{
				// Any present type other than font clears FontCombo, while an absent attribute
				// leaves it unchanged.
				comboBox.FontCombo = ItemXml.EqualNames(type, "font");
			}
			bool textEditable = ItemXml.ReadBooleanAttribute(node, "textEditable");
			// An absent textEditable reads as false, which gives a non-editable DropDownList.
			comboBox.DropDownStyle = (textEditable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList);
			int dropDownHeight = ItemXml.ReadSizeAttribute(node, "dropDownHeight", -1);
			if (dropDownHeight != -1)
			{
				comboBox.DropDownHeight = dropDownHeight;
			}
			// comboBox_KeyPress swallows Enter, and the handler is detached when the item is
			// disposed.
			comboBox.ComboBoxEx.KeyPress += comboBox_KeyPress;
			comboBox.Disposed += delegate(object sender, EventArgs e)
			{
				comboBox.ComboBoxEx.KeyPress -= comboBox_KeyPress;
			};
			UICommand uicommand = ItemXml.ReadCommandAttributes(node, comboBox);
			// Existing combo state on the command wins, so child item elements are not applied.
			if (uicommand != null && uicommand.ControlStateInternal is ComboBoxStateInternal)
			{
				return;
			}
			if (comboBox.ComboBoxEx.DataSource == null)
			{
				string[] labels = (from childNode in node.ChildNodes.Cast<XmlNode>()
					where ItemXml.EqualNames(childNode.Name, "item")
					select ItemXml.ReadAttribute(childNode, "label") into label
					where StringHelper.IsSignificant(label)
					select label).ToArray<string>();
				comboBox.Items.Clear();
				comboBox.Items.AddRange(labels);
				if (uicommand != null)
				{
					// Editable combos keep the command's Text as the current value. Others select
					// the first label, or -1 when no significant labels were found.
					uicommand.ControlStateInternal = (textEditable ? new ComboBoxStateInternal(labels, uicommand.Text) : new ComboBoxStateInternal(labels, (labels.Length == 0) ? (-1) : 0));
				}
			}
		}

		private static void comboBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				e.Handled = true;
			}
		}

		public void Write(XmlWriter writer, IComponent component)
		{
			ComboBoxItem comboBoxItem = (ComboBoxItem)component;
			using (new XmlWriteElement(writer, "comboBox"))
			{
				writer.WriteAttributeString("id", comboBoxItem.Name);
				writer.WriteAttributeString("width", comboBoxItem.ComboWidth.ToString());
				writer.WriteAttributeString("itemHeight", comboBoxItem.ItemHeight.ToString());
				writer.WriteAttributeString("type", comboBoxItem.FontCombo ? "font" : "default");
				ItemXml.WriteCommandAttributes(writer, comboBoxItem);
			}
		}
	}
}
