/*
 * Builds an ItemContainer from a container XML element and configures it from attributes. It then
 * reads each child node into the container's SubItems through ReadControl, so nested controls and
 * containers are parsed recursively. Write emits the container's layout attributes and then writes
 * each sub-item through ItemXml.WriteControl, producing the same nesting on output.
 * defaultItemSpacing is shared by both directions: Read falls back to it when no valid spacing is
 * given, and Write omits itemSpacing when the value equals it.
 */
using System;
using System.Xml;
using DevComponents.DotNetBar;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace OblaLio.Ribbon.V23
{
	using IComponent = System.ComponentModel.IComponent;
	/// <summary>
	/// This class defines how to read/write in XML an ItemContainer instance
	/// </summary>
	public class ContainerXml : ItemXml
	{
		#region IItemXml Members

		/// <summary>
		/// Write skips the itemSpacing attribute at this value, and Read restores the value when
		/// the attribute is absent, so it round-trips.
		/// </summary>
		private const int defaultItemSpacing = 1;

		/// <summary>
		/// Reads a XML node to create and add the child item to the parent
		/// </summary>
		/// <param name="parentSubItems">The parent SubItems collection</param>
		/// <param name="node">The XML node defining the child item</param>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			// The container is created and configured before its children are read, so each child
			// lands in its SubItems.
			SubItemsCollection subItems = CreateContainer(parentSubItems, node).SubItems;
			foreach (XmlNode childNode in node.ChildNodes)
			{
				ReadControl(subItems, childNode);
			}
		}

		static ItemContainer CreateContainer(SubItemsCollection parentSubItems, XmlNode node)
		{
			ItemContainer itemContainer = DemandComponent<ItemContainer>(parentSubItems, node);
			string group = ReadAttribute(node, "isGroup");
			// Any value other than true leaves BeginGroup false.
			itemContainer.BeginGroup = EqualNames(group, "true");

			int itemSpacing = ReadSizeAttribute(node, "itemSpacing", -1);
			// For example, itemSpacing="0" keeps 0, while a missing attribute yields -1 and falls
			// back to 1.
			itemContainer.ItemSpacing = (itemSpacing >= 0) ? itemSpacing : defaultItemSpacing;

			string verticalAlignment = ReadAttribute(node, "verticalAlign");
			// An unrecognized alignment name leaves the container's current alignment unchanged;
			// the horizontal and orientation blocks below behave the same way.
			if (!string.IsNullOrEmpty(verticalAlignment))
			{
				if (EqualNames(verticalAlignment, eVerticalItemsAlignment.Middle))
				{
					itemContainer.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
				}
				else if (EqualNames(verticalAlignment, eVerticalItemsAlignment.Top))
				{
					itemContainer.VerticalItemAlignment = eVerticalItemsAlignment.Top;
				}
				else if (EqualNames(verticalAlignment, eVerticalItemsAlignment.Bottom))
				{
					itemContainer.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
				}
			}

			string horizontalAlignment = ReadAttribute(node, "horizontalAlign");
			if (!string.IsNullOrEmpty(horizontalAlignment))
			{
				if (EqualNames(horizontalAlignment, eHorizontalItemsAlignment.Center))
				{
					itemContainer.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
				}
				else if (EqualNames(horizontalAlignment, eHorizontalItemsAlignment.Left))
				{
					itemContainer.HorizontalItemAlignment = eHorizontalItemsAlignment.Left;
				}
				else if (EqualNames(horizontalAlignment, eHorizontalItemsAlignment.Right))
				{
					itemContainer.HorizontalItemAlignment = eHorizontalItemsAlignment.Right;
				}
			}

			string orientation = ReadAttribute(node, "layoutOrientation");
			if (!string.IsNullOrEmpty(orientation))
			{
				if (EqualNames(orientation, eOrientation.Vertical))
				{
					itemContainer.LayoutOrientation = eOrientation.Vertical;
				}
				else if (EqualNames(orientation, eOrientation.Horizontal))
				{
					itemContainer.LayoutOrientation = eOrientation.Horizontal;
				}
			}

			// The current ResizeItemsToFit is passed as the default, so a missing attribute keeps
			// it.
			itemContainer.ResizeItemsToFit = ReadBooleanAttribute(node, "resizeItemsToFit", itemContainer.ResizeItemsToFit);

			Color? color = ReadColorAttribute(node, "backColor");
			if (color.HasValue)
			{
				itemContainer.BackgroundStyle.BackColor = color.Value;
			}

			int width = ReadSizeAttribute(node, "minimumWidth", -1);
			int height = ReadSizeAttribute(node, "minimumHeight", -1);
			// For example, minimumWidth=50 with no height gives a MinimumSize of 50x0; if neither
			// value is positive, MinimumSize is not set.
			if (width > 0 || height > 0)
			{
				itemContainer.MinimumSize = new Size(width > 0 ? width : 0, height > 0 ? height : 0);
			}
			return itemContainer;
		}

		/// <summary>
		/// Writes the child item as a XML node in the parent XML node
		/// </summary>
		/// <param name="writer">The XML writer</param>
		/// <param name="component">The child item to write as XML</param>
		public void Write(XmlWriter writer, IComponent component)
		{
			ItemContainer itemContainer = (ItemContainer)component;
			using (new XmlWriteElement(writer, "container"))
			{
				writer.WriteAttributeString("id", itemContainer.Name);
				// Enum names are written lowercased, for example Vertical as vertical.
				writer.WriteAttributeString("layoutOrientation", itemContainer.LayoutOrientation.ToString().ToLower());
				writer.WriteAttributeString("isGroup", itemContainer.BeginGroup.ToString().ToLower());
				writer.WriteAttributeString("verticalAlign", itemContainer.VerticalItemAlignment.ToString().ToLower());
				if (itemContainer.ItemSpacing != defaultItemSpacing)
				{
					writer.WriteAttributeString("itemSpacing", itemContainer.ItemSpacing.ToString().ToLower());
				}

				// Children are written in SubItems order, so re-reading rebuilds them in the same
				// order.
				foreach (BaseItem item in itemContainer.SubItems)
				{
					ItemXml.WriteControl(writer, item);
				}
			}
		}

		#endregion
	}
}
