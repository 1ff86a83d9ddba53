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
			// Only "item" children with a non-empty label are used. They are appended to the
			// current list, so reading onto an existing combo box keeps its earlier entries.
			foreach (XmlNode xmlNode in node.ChildNodes)
			{
				string name = xmlNode.Name;
				bool flag = ComboBoxXml.EqualNames(name, "item");
				if (flag)
				{
					string text = ItemXml.ReadAttribute(xmlNode, "label");
					bool flag2 = !string.IsNullOrEmpty(text);
					if (flag2)
					{
						comboBoxItem.Items.Add(text);
					}
				}
			}
		}
		private static ComboBoxItem CreateComboBox(SubItemsCollection parentSubItems, XmlNode node)
		{
			ComboBoxItem comboBoxItem = ItemXml.DemandComponent<ComboBoxItem>(parentSubItems, node);
			ItemXml.ReadCommandAttributes(node, comboBoxItem);
			string text = ItemXml.ReadAttribute(node, "width");
			bool flag = !string.IsNullOrEmpty(text);
			if (flag)
			{
				// Non-numeric width or itemHeight throws FormatException.
				comboBoxItem.ComboWidth = Convert.ToInt32(text);
			}
			string text2 = ItemXml.ReadAttribute(node, "itemHeight");
			bool flag2 = !string.IsNullOrEmpty(text2);
			if (flag2)
			{
				comboBoxItem.ItemHeight = Convert.ToInt32(text2);
			}
			string text3 = ItemXml.ReadAttribute(node, "type");
			bool flag3 = !string.IsNullOrEmpty(text3);
			if (flag3)
			{
				// Any non-empty type other than "font" turns FontCombo off; a missing type leaves
				// it unchanged.
				comboBoxItem.FontCombo = ItemXml.EqualNames(text3, "font");
			}
			// Always set: a missing or non-"true" textEditable gives a DropDownList.
			bool flag4 = ItemXml.ReadBooleanAttribute(node, "textEditable");
			comboBoxItem.DropDownStyle = (flag4 ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList);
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
