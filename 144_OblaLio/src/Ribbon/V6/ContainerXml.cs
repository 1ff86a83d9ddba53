/*
 * Maps ItemContainer layout groups to "container" elements. Read finds or creates the container by
 * id and applies its group, spacing, alignment, orientation and resize settings. It then reads
 * each child through ItemXml.ReadControl into the container's SubItems, so containers can nest to
 * any depth. Write emits the same attributes and recurses through WriteControl for the sub-items.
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
	public class ContainerXml : ItemXml
	{
		/// <summary>
		/// Item spacing Write treats as the default and omits. Read falls back to the same value,
		/// 1, when the attribute is absent or negative.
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
			string isGroupValue = ItemXml.ReadAttribute(node, "isGroup");
			// BeginGroup is always assigned. A missing attribute reads as an empty string, which
			// is not "true", so BeginGroup is reset to false.
			itemContainer.BeginGroup = ItemXml.EqualNames(isGroupValue, "true");
			int itemSpacing = ItemXml.ReadSizeAttribute(node, "itemSpacing");
			// ReadSizeAttribute returns -1 for a missing attribute, which falls back to 1. A value
			// of "0" is kept as zero spacing, and a non-numeric value throws.
			itemContainer.ItemSpacing = ((itemSpacing >= 0) ? itemSpacing : 1);
			string verticalAlignValue = ItemXml.ReadAttribute(node, "verticalAlign");
			bool hasVerticalAlign = !string.IsNullOrEmpty(verticalAlignValue);
			if (hasVerticalAlign)
			{
				// Values are matched case-insensitively against the enum member names, so "middle"
				// selects Middle. Unknown values keep the current alignment.
				bool isBottom = ItemXml.EqualNames(verticalAlignValue, eVerticalItemsAlignment.Bottom);
				if (isBottom)
				{
					itemContainer.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
				}
				else
				{
					bool isMiddle = ItemXml.EqualNames(verticalAlignValue, eVerticalItemsAlignment.Middle);
					if (isMiddle)
					{
						itemContainer.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
					}
					else
					{
						bool isTop = ItemXml.EqualNames(verticalAlignValue, eVerticalItemsAlignment.Top);
						if (isTop)
						{
							itemContainer.VerticalItemAlignment = eVerticalItemsAlignment.Top;
						}
					}
				}
			}
			string layoutOrientationValue = ItemXml.ReadAttribute(node, "layoutOrientation");
			bool hasLayoutOrientation = !string.IsNullOrEmpty(layoutOrientationValue);
			if (hasLayoutOrientation)
			{
				// Orientation follows the same rule: "vertical" or "horizontal" in any case, with
				// any other value keeping the current orientation.
				bool isVertical = ItemXml.EqualNames(layoutOrientationValue, eOrientation.Vertical);
				if (isVertical)
				{
					itemContainer.LayoutOrientation = eOrientation.Vertical;
				}
				else
				{
					bool isHorizontal = ItemXml.EqualNames(layoutOrientationValue, eOrientation.Horizontal);
					if (isHorizontal)
					{
						itemContainer.LayoutOrientation = eOrientation.Horizontal;
					}
				}
			}
			// A missing attribute keeps the container's current ResizeItemsToFit.
			itemContainer.ResizeItemsToFit = ItemXml.ReadBooleanAttribute(node, "resizeItemsToFit", itemContainer.ResizeItemsToFit);
			return itemContainer;
		}
		public void Write(XmlWriter writer, IComponent component)
		{
			ItemContainer itemContainer = (ItemContainer)component;
			using (new XmlWriteElement(writer, "container"))
			{
				writer.WriteAttributeString("id", itemContainer.Name);
				// Enum values are written lowercased, which the case-insensitive matching in Read
				// accepts again.
				writer.WriteAttributeString("layoutOrientation", itemContainer.LayoutOrientation.ToString().ToLower());
				writer.WriteAttributeString("isGroup", itemContainer.BeginGroup.ToString().ToLower());
				writer.WriteAttributeString("verticalAlign", itemContainer.VerticalItemAlignment.ToString().ToLower());
				bool nonDefaultSpacing = itemContainer.ItemSpacing != 1;
				if (nonDefaultSpacing)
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
