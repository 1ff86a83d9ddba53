/*
 * Builds or updates an ItemContainer from a container element and writes one back. Read finds or
 * appends the container by id, applies the grouping, spacing, alignment, orientation, fit, colour
 * and minimum-size attributes, then reads each child element into the container's SubItems through
 * ItemXml.ReadControl. Write emits the id, orientation, group flag and vertical alignment as
 * lowercase text, which the case-insensitive readers accept. It adds spacing only when it differs
 * from the default, then recurses into the sub-items.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using DevComponents.DotNetBar;
namespace OblaLio.Ribbon.V22
{
	using IComponent = System.ComponentModel.IComponent;
	public class ContainerXml : ItemXml
	{
		/// <summary>
		/// Used when itemSpacing is absent or negative. Write omits an itemSpacing equal to this
		/// value, so the default survives a round trip.
		/// </summary>
		private const int defaultItemSpacing = 1;

		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			ItemContainer itemContainer = ContainerXml.CreateContainer(parentSubItems, node);
			foreach (XmlNode childNode in node.ChildNodes)
			{
				ItemXml.ReadControl(itemContainer.SubItems, childNode);
			}
		}

		private static ItemContainer CreateContainer(SubItemsCollection parentSubItems, XmlNode node)
		{
			ItemContainer itemContainer = ItemXml.DemandComponent<ItemContainer>(parentSubItems, node);
			string isGroup = ItemXml.ReadAttribute(node, "isGroup");
			// An absent attribute reads as an empty string, so only a case-insensitive true sets
			// BeginGroup; anything else clears it.
			itemContainer.BeginGroup = ItemXml.EqualNames(isGroup, "true");
			int itemSpacing = ItemXml.ReadSizeAttribute(node, "itemSpacing", -1);
			itemContainer.ItemSpacing = ((itemSpacing >= 0) ? itemSpacing : defaultItemSpacing);
			string verticalAlign = ItemXml.ReadAttribute(node, "verticalAlign");
			// A value that matches no enum member name leaves the current alignment unchanged;
			// horizontalAlign and layoutOrientation behave the same way.
			if (!string.IsNullOrEmpty(verticalAlign))
			{
				if (ItemXml.EqualNames(verticalAlign, eVerticalItemsAlignment.Middle))
				{
					itemContainer.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
				}
				else if (ItemXml.EqualNames(verticalAlign, eVerticalItemsAlignment.Top))
				{
					itemContainer.VerticalItemAlignment = eVerticalItemsAlignment.Top;
				}
				else if (ItemXml.EqualNames(verticalAlign, eVerticalItemsAlignment.Bottom))
				{
					itemContainer.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
				}
			}
			string horizontalAlign = ItemXml.ReadAttribute(node, "horizontalAlign");
			if (!string.IsNullOrEmpty(horizontalAlign))
			{
				if (ItemXml.EqualNames(horizontalAlign, eHorizontalItemsAlignment.Center))
				{
					itemContainer.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
				}
				else if (ItemXml.EqualNames(horizontalAlign, eHorizontalItemsAlignment.Left))
				{
					itemContainer.HorizontalItemAlignment = eHorizontalItemsAlignment.Left;
				}
				else if (ItemXml.EqualNames(horizontalAlign, eHorizontalItemsAlignment.Right))
				{
					itemContainer.HorizontalItemAlignment = eHorizontalItemsAlignment.Right;
				}
			}
			string layoutOrientation = ItemXml.ReadAttribute(node, "layoutOrientation");
			if (!string.IsNullOrEmpty(layoutOrientation))
			{
				if (ItemXml.EqualNames(layoutOrientation, eOrientation.Vertical))
				{
					itemContainer.LayoutOrientation = eOrientation.Vertical;
				}
				else if (ItemXml.EqualNames(layoutOrientation, eOrientation.Horizontal))
				{
					itemContainer.LayoutOrientation = eOrientation.Horizontal;
				}
			}
			// When the attribute is absent, the container keeps its current resizeItemsToFit
			// value.
			itemContainer.ResizeItemsToFit = ItemXml.ReadBooleanAttribute(node, "resizeItemsToFit", itemContainer.ResizeItemsToFit);
			Color? color = ItemXml.ReadColorAttribute(node, "backColor");
			if (color.HasValue)
			{
				itemContainer.BackgroundStyle.BackColor = color.Value;
			}
			int minimumWidth = ItemXml.ReadSizeAttribute(node, "minimumWidth", -1);
			int minimumHeight = ItemXml.ReadSizeAttribute(node, "minimumHeight", -1);
			// MinimumSize is set only when at least one dimension is positive, and the other
			// becomes 0. For example, minimumWidth=40 with no minimumHeight gives Size(40, 0).
			if (minimumWidth > 0 || minimumHeight > 0)
			{
				itemContainer.MinimumSize = new Size((minimumWidth > 0) ? minimumWidth : 0, (minimumHeight > 0) ? minimumHeight : 0);
			}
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
				if (itemContainer.ItemSpacing != defaultItemSpacing)
				{
					writer.WriteAttributeString("itemSpacing", itemContainer.ItemSpacing.ToString().ToLower());
				}
				foreach (BaseItem subItem in itemContainer.SubItems)
				{
					ItemXml.WriteControl(writer, subItem);
				}
			}
		}
	}
}
