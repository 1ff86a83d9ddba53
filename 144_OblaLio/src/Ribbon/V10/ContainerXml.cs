/*
 * Builds a DotNetBar ItemContainer from a container XML element and writes one back out. Read gets
 * the container for the node through CreateContainer, which copies grouping, spacing, alignment,
 * orientation and resize settings from its attributes. Read then hands every child node to
 * ReadControl with the container's SubItems as the target, so nested items are read into it. Write
 * emits the same attribute names and recurses through WriteControl for each sub-item.
 */
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.Ribbon.V14;
using OblaLio.UICommands;
using System;

namespace OblaLio.Ribbon.V10
{
	using IComponent = System.ComponentModel.IComponent;
	public class ContainerXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			SubItemsCollection childSubItems = CreateContainer(parentSubItems, node).SubItems;

			foreach (XmlNode childNode in node.ChildNodes)
			{
				ReadControl(childSubItems, childNode);
			}
		}

		#region private
		/// <summary>
		/// Spacing used when the itemSpacing attribute yields a negative value; Write also omits
		/// the attribute when the spacing equals it.
		/// </summary>
		const int defaultItemSpacing = 1;
		private static ItemContainer CreateContainer(SubItemsCollection parentSubItems, XmlNode node)
		{
			ItemContainer container = DemandComponent<ItemContainer>(parentSubItems, node);

			string isGroup = ReadAttribute(node, "isGroup");
			// BeginGroup is assigned on every read and becomes true only when isGroup matches
			// "true".
			container.BeginGroup = EqualNames(isGroup, "true");

			int space = ReadSizeAttribute(node, "itemSpacing");
			// A value of 0 is kept, so items can touch; only a negative result falls back to the
			// default, e.g. -1 gives spacing 1.
			container.ItemSpacing = space >= 0 ? space : defaultItemSpacing;
			
			string verticalAlign = ReadAttribute(node, "verticalAlign");
			// Text that matches no branch leaves the container's current alignment as it was; the
			// horizontal alignment and orientation blocks below behave the same way.
			if (!string.IsNullOrEmpty(verticalAlign))
			{
				if (EqualNames(verticalAlign, eVerticalItemsAlignment.Middle))
					container.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
				else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Top))
					container.VerticalItemAlignment = eVerticalItemsAlignment.Top;
				else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Bottom))
					container.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
			}

			string horizontalAlign = ReadAttribute(node, "horizontalAlign");
			if (!string.IsNullOrEmpty(horizontalAlign))
			{
				if (EqualNames(horizontalAlign, eHorizontalItemsAlignment.Center))
					container.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
				else if (EqualNames(horizontalAlign, eHorizontalItemsAlignment.Left))
					container.HorizontalItemAlignment = eHorizontalItemsAlignment.Left;
				else if (EqualNames(horizontalAlign, eHorizontalItemsAlignment.Right))
					container.HorizontalItemAlignment = eHorizontalItemsAlignment.Right;
			}

			string layoutOrientation = ReadAttribute(node, "layoutOrientation");
			if (!string.IsNullOrEmpty(layoutOrientation))
			{
				if (EqualNames(layoutOrientation, eOrientation.Horizontal))
					container.LayoutOrientation = eOrientation.Horizontal;
				else if (EqualNames(layoutOrientation, eOrientation.Vertical))
					container.LayoutOrientation = eOrientation.Vertical;
			}

			// Passing the current value as the default keeps ResizeItemsToFit unchanged when the
			// attribute is missing.
			container.ResizeItemsToFit = ReadBooleanAttribute(node, "resizeItemsToFit", container.ResizeItemsToFit);

			return container;
		}

		#endregion

		#region IXmlWriter Members

		public void Write(XmlWriter writer, IComponent component)
		{
			ItemContainer container = (ItemContainer)component;
			using (new XmlWriteElement(writer, "container"))
			{
				writer.WriteAttributeString("id", container.Name);
				// Enum and Boolean values are written as lowercased names, e.g.
				// eOrientation.Vertical becomes "vertical" and true becomes "true".
				writer.WriteAttributeString("layoutOrientation", container.LayoutOrientation.ToString().ToLower());
				writer.WriteAttributeString("isGroup", container.BeginGroup.ToString().ToLower());
				writer.WriteAttributeString("verticalAlign", container.VerticalItemAlignment.ToString().ToLower());
				writer.WriteAttributeString("horizontalAlign", container.HorizontalItemAlignment.ToString().ToLower());
				writer.WriteAttributeString("resizeItemsToFit", container.ResizeItemsToFit.ToString().ToLower());
				if (container.ItemSpacing != defaultItemSpacing)
					writer.WriteAttributeString("itemSpacing", container.ItemSpacing.ToString().ToLower());
				foreach (BaseItem item in container.SubItems)
				{
					WriteControl(writer, item);
				}
			}
		}

		#endregion

	}
}
