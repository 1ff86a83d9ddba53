/*
 * Reads a "container" element into a DotNetBar ItemContainer found or created by id. It applies
 * grouping, spacing, alignment, orientation, resize, back colour and minimum size, then reads
 * child elements into the container's SubItems through ReadControl. Write emits orientation,
 * group, alignment and resize flags as lower-case text, plus item spacing when it differs from the
 * default. It then writes each sub-item through WriteControl, so nested containers recurse in both
 * directions.
 */
using System;
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;
using System.Drawing;

namespace OblaLio.Ribbon.V18
{
	using IComponent = System.ComponentModel.IComponent;
	public class ContainerXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			// The container must exist before its children are read, because its SubItems is their
			// parent collection.
			SubItemsCollection subItems = CreateContainer(parentSubItems, node).SubItems;

			foreach (XmlNode childNode in node.ChildNodes)
			{
				ReadControl(subItems, childNode);
			}
		}

		/// <summary>
		/// Spacing used when itemSpacing is absent. Write omits the attribute when the spacing
		/// equals this value, so the two stay in step.
		/// </summary>
		private const int defaultItemSpacing = 1;

		static ItemContainer CreateContainer(SubItemsCollection parentSubItems, XmlNode node)
		{
			ItemContainer container = DemandComponent<ItemContainer>(parentSubItems, node);
			string isGroup = ReadAttribute(node, "isGroup");
			// BeginGroup is true only for "true" in any case. An absent attribute reads as an
			// empty string and gives false, which clears BeginGroup on a reused container.
			container.BeginGroup = EqualNames(isGroup, "true");
			int itemSpacing = ReadSizeAttribute(node, "itemSpacing");
			// ReadSizeAttribute gives -1 when the attribute is absent, which falls back to 1. An
			// explicit 0 is kept.
			container.ItemSpacing = (itemSpacing >= 0) ? itemSpacing : defaultItemSpacing;
			string verticalAlign = ReadAttribute(node, "verticalAlign");
			if (!string.IsNullOrEmpty(verticalAlign))
			{
				// Alignment and orientation values are matched case-insensitively against enum
				// member names. Unrecognised values leave the current setting unchanged.
				if (EqualNames(verticalAlign, eVerticalItemsAlignment.Middle))
				{
					container.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
				}
				else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Top))
				{
					container.VerticalItemAlignment = eVerticalItemsAlignment.Top;
				}
				else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Bottom))
				{
					container.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
				}
			}
			string horizontalAlign = ReadAttribute(node, "horizontalAlign");
			if (!string.IsNullOrEmpty(horizontalAlign))
			{
				if (EqualNames(horizontalAlign, eHorizontalItemsAlignment.Center))
				{
					container.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
				}
				else if (EqualNames(horizontalAlign, eHorizontalItemsAlignment.Left))
				{
					container.HorizontalItemAlignment = eHorizontalItemsAlignment.Left;
				}
				else if (EqualNames(horizontalAlign, eHorizontalItemsAlignment.Right))
				{
					container.HorizontalItemAlignment = eHorizontalItemsAlignment.Right;
				}
			}
			string layoutOrientation = ReadAttribute(node, "layoutOrientation");
			if (!string.IsNullOrEmpty(layoutOrientation))
			{
				if (EqualNames(layoutOrientation, eOrientation.Horizontal))
				{
					container.LayoutOrientation = eOrientation.Horizontal;
				}
				else if (EqualNames(layoutOrientation, eOrientation.Vertical))
				{
					container.LayoutOrientation = eOrientation.Vertical;
				}
			}
			container.ResizeItemsToFit = ReadBooleanAttribute(node, "resizeItemsToFit", container.ResizeItemsToFit);
			Color? backColor = ReadColorAttribute(node, "backColor");
			if (backColor.HasValue)
			{
				container.BackgroundStyle.BackColor = backColor.Value;
			}
			// A negative or absent value counts as no limit for that side.
			int minimumWidth = ReadSizeAttribute(node, "minimumWidth");
			int minimumHeight = ReadSizeAttribute(node, "minimumHeight");
			// Example: minimumWidth="120" with no minimumHeight gives Size(120, 0). When both are
			// absent, the existing MinimumSize is left unchanged.
			if (minimumWidth > 0 || minimumHeight > 0)
			{
				container.MinimumSize = new Size(minimumWidth > 0 ? minimumWidth : 0, minimumHeight > 0 ? minimumHeight : 0);
			}
			return container;
		}

		public void Write(XmlWriter writer, IComponent component)
		{
			ItemContainer container = (ItemContainer)component;
			using (new XmlWriteElement(writer, "container"))
			{
				writer.WriteAttributeString("id", container.Name);
				// Size limits and colour are not written, so they are lost on a round trip.
				writer.WriteAttributeString("layoutOrientation", container.LayoutOrientation.ToString().ToLower());
				// Writes "true" or "false", which matches the "true" test used when reading
				// isGroup.
				writer.WriteAttributeString("isGroup", container.BeginGroup.ToString().ToLower());
				writer.WriteAttributeString("verticalAlign", container.VerticalItemAlignment.ToString().ToLower());
				writer.WriteAttributeString("horizontalAlign", container.HorizontalItemAlignment.ToString().ToLower());
				writer.WriteAttributeString("resizeItemsToFit", container.ResizeItemsToFit.ToString().ToLower());
				if (container.ItemSpacing != defaultItemSpacing)
				{
					writer.WriteAttributeString("itemSpacing", container.ItemSpacing.ToString().ToLower());
				}
				foreach (BaseItem item in container.SubItems)
				{
					WriteControl(writer, item);
				}
			}
		}
	}
}
