using System;
using System.ComponentModel;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Xml;

using OblaLio.UICommands;

namespace OblaLio.Ribbon.V6
{
	using IComponent = System.ComponentModel.IComponent;
	public class ContainerXml : ItemXml
	{
		/// <summary>
		/// Spacing used when the file gives none or a negative value. Write omits itemSpacing at
		/// this value, so it reads back the same.
		/// </summary>
		private const int defaultItemSpacing = 1;
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			SubItemsCollection subItems = ContainerXml.CreateContainer(parentSubItems, node).SubItems;
			foreach (XmlNode xmlNode in node.ChildNodes)
			{
				ItemXml.ReadControl(subItems, xmlNode);
			}
		}
		private static ItemContainer CreateContainer(SubItemsCollection parentSubItems, XmlNode node)
		{
			ItemContainer itemContainer = ItemXml.DemandComponent<ItemContainer>(parentSubItems, node);
			string text = ItemXml.ReadAttribute(node, "isGroup");
			// Always assigned, so a missing isGroup clears BeginGroup on an existing container.
			itemContainer.BeginGroup = ItemXml.EqualNames(text, "true");
			int num = ItemXml.ReadSizeAttribute(node, "itemSpacing");
			// Zero is kept and only a missing or negative value falls back: absent gives 1, "0"
			// gives 0.
			itemContainer.ItemSpacing = ((num >= 0) ? num : 1);
			string text2 = ItemXml.ReadAttribute(node, "verticalAlign");
			bool flag = !string.IsNullOrEmpty(text2);
			// Unrecognised alignment or orientation values leave the current setting. Write emits
			// both in lowercase, which the case-insensitive match accepts.
			if (flag)
			{
				bool flag2 = ItemXml.EqualNames(text2, eVerticalItemsAlignment.Bottom);
				if (flag2)
				{
					itemContainer.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
				}
				else
				{
					bool flag3 = ItemXml.EqualNames(text2, eVerticalItemsAlignment.Middle);
					if (flag3)
					{
						itemContainer.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
					}
					else
					{
						bool flag4 = ItemXml.EqualNames(text2, eVerticalItemsAlignment.Top);
						if (flag4)
						{
							itemContainer.VerticalItemAlignment = eVerticalItemsAlignment.Top;
						}
					}
				}
			}
			string text3 = ItemXml.ReadAttribute(node, "layoutOrientation");
			bool flag5 = !string.IsNullOrEmpty(text3);
			if (flag5)
			{
				bool flag6 = ItemXml.EqualNames(text3, eOrientation.Vertical);
				if (flag6)
				{
					itemContainer.LayoutOrientation = eOrientation.Vertical;
				}
				else
				{
					bool flag7 = ItemXml.EqualNames(text3, eOrientation.Horizontal);
					if (flag7)
					{
						itemContainer.LayoutOrientation = eOrientation.Horizontal;
					}
				}
			}
			// The current value is kept when the attribute is absent. Write does not emit this
			// attribute.
			itemContainer.ResizeItemsToFit = ItemXml.ReadBooleanAttribute(node, "resizeItemsToFit", itemContainer.ResizeItemsToFit);
			return itemContainer;
		}
		public void Write(XmlWriter writer, IComponent component)
		{
			ItemContainer itemContainer = (ItemContainer)component;
			using (new XmlWriteElement(writer, "container"))
			{
				writer.WriteAttributeString("id", itemContainer.Name);
				writer.WriteAttributeString("layoutOrientation", itemContainer.LayoutOrientation.ToString().ToLower());
				writer.WriteAttributeString("isGroup", itemContainer.BeginGroup.ToString().ToLower());
				writer.WriteAttributeString("verticalAlign", itemContainer.VerticalItemAlignment.ToString().ToLower());
				bool flag = itemContainer.ItemSpacing != 1;
				if (flag)
				{
					writer.WriteAttributeString("itemSpacing", itemContainer.ItemSpacing.ToString().ToLower());
				}
				foreach (BaseItem component2 in (System.Collections.CollectionBase)itemContainer.SubItems)
				{
					ItemXml.WriteControl(writer, component2);
				}
			}
		}
	}
}
