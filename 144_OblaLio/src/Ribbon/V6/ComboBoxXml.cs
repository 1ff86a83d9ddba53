/*
 * Maps combo boxes to "comboBox" elements. Read finds or creates the item by id and sets its
 * width, item height, font mode, editability and command. It then adds one list entry for each
 * child "item" element. Write emits the size, type and command attributes.
 */
using System;
using System.ComponentModel;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Xml;

using OblaLio.UICommands;

namespace OblaLio.Ribbon.V6
{
	using IComponent = System.ComponentModel.IComponent;
	public class ComboBoxXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			ComboBoxItem comboBoxItem = ComboBoxXml.CreateComboBox(parentSubItems, node);
			foreach (XmlNode xmlNode in node.ChildNodes)
			{
				string name = xmlNode.Name;
				// Only "item" children with a non-empty label add an entry, in document order.
				// Other children, including comments, are ignored. Entries already in the list are
				// not cleared first.
				bool isItem = ComboBoxXml.EqualNames(name, "item");
				if (isItem)
				{
					string labelValue = ItemXml.ReadAttribute(xmlNode, "label");
					bool hasLabel = !string.IsNullOrEmpty(labelValue);
					if (hasLabel)
					{
						comboBoxItem.Items.Add(labelValue);
					}
				}
			}
		}
		private static ComboBoxItem CreateComboBox(SubItemsCollection parentSubItems, XmlNode node)
		{
			ComboBoxItem comboBoxItem = ItemXml.DemandComponent<ComboBoxItem>(parentSubItems, node);
			ItemXml.ReadCommandAttributes(node, comboBoxItem);
			string widthValue = ItemXml.ReadAttribute(node, "width");
			bool hasWidth = !string.IsNullOrEmpty(widthValue);
			if (hasWidth)
			{
				// Convert.ToInt32 throws a FormatException on a non-numeric width or item height.
				comboBoxItem.ComboWidth = Convert.ToInt32(widthValue);
			}
			string itemHeightValue = ItemXml.ReadAttribute(node, "itemHeight");
			bool hasItemHeight = !string.IsNullOrEmpty(itemHeightValue);
			if (hasItemHeight)
			{
				comboBoxItem.ItemHeight = Convert.ToInt32(itemHeightValue);
			}
			string typeValue = ItemXml.ReadAttribute(node, "type");
			bool hasType = !string.IsNullOrEmpty(typeValue);
			if (hasType)
			{
				// Any type other than "font" (compared case-insensitively) turns font mode off.
				// The "default" value that Write produces is one such case.
				comboBoxItem.FontCombo = ItemXml.EqualNames(typeValue, "font");
			}
			// Unlike the attributes above, this one is always applied. A missing attribute reads
			// as false and forces DropDownList, so only textEditable="true" allows typing.
			bool textEditable = ItemXml.ReadBooleanAttribute(node, "textEditable");
			comboBoxItem.DropDownStyle = (textEditable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList);
			return comboBoxItem;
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
