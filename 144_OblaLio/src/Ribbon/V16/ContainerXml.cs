namespace OblaLio.Ribbon.V16
{
	using System;
	using System.Drawing;
	using System.Xml;
	using System.ComponentModel;
	using DevComponents.DotNetBar;

	public class ContainerXml : ItemXml
	{
		/// <summary>
		/// This is both the fallback spacing on read and the value that Write leaves out, so a
		/// container that keeps it gets no itemSpacing attribute.
		/// </summary>
		private const int defaultItemSpacing = 1;

		/// <summary>
		/// Reads container content into an <see cref="ItemContainer"/>.
		/// </summary>
		/// <param name="node">Node.</param>
		/// <param name="parentSubItems">Parent collection.</param>
		/// <remarks>
		/// <para>
		/// If <paramref name="node"/> has declares a valid <c>id</c> attribute and the ID matches
		/// an <see cref="ItemContainer"/>'s <see cref="Component.Site"/> <c>Name</c>, that <c>container</c> will
		/// be returned. Otherwise it will create a new <c>container</c> and return it. Support for
		/// the <c>id</c> declaration is required for further declaration or patching of the
		/// <see cref="ItemContainer"/>. An potential <c>id</c> declaration is performed in the associated
		/// <see cref="Write(XmlWriter, IComponent)"/>.
		/// </para>
		/// <para>
		/// Optional attributes include <c>layoutOrientation</c>, <c>isGroup</c>, <c>verticalAlign</c>,
		/// <c>itemSpacing</c>, <c>resizeItemsToFit</c>, <c>backColor</c>, <c>minimumWidth</c>, and <c>minimumHeight</c>.
		/// </para>
		/// <para>
		/// Components found in <c>ItemContainer</c>s are added to their owner's <see cref="BaseItem.SubItems"/> collection.
		/// </para>
		/// </remarks>
		/// <example>
		/// <code lang="xml">
		/// <container
		///  isGroup="true"
		///  layoutOrientation="horizontal"
		///  verticalAlign="middle"
		///  itemSpacing="3"
		///  backColor="#6b9dca">
		/// </example>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			var itemContainer = CreateContainer(parentSubItems, node);
			var subItems = itemContainer.SubItems;
			foreach (XmlNode childNode in node.ChildNodes)
			{
				// Child elements are read into the container's own SubItems, so nested items
				// belong to it and not to the parent collection.
				ReadControl(subItems, childNode);
			}
		}

		/// <summary>
		/// Creates an ItemContainer.
		/// </summary>
		/// <param name="node">Node.</param>
		/// <param name="parentSubItems">Parent collection.</param>
		/// <returns>New container.</returns>
		private static ItemContainer CreateContainer(SubItemsCollection parentSubItems, XmlNode node)
		{
			ItemContainer container = DemandComponent<ItemContainer>(parentSubItems, node);

			// Begin group
			string attrGroup = ReadAttribute(node, "isGroup");
			// Only a case-insensitive "true" begins a group; a missing or other value clears it,
			// even on a reused container.
			container.BeginGroup = EqualNames(attrGroup, "true");

			// Item spacing
			var spacing = ReadSizeAttribute(node, "itemSpacing", -1);
			// A negative or missing spacing falls back to 1, so an explicit 0 is kept as 0.
			container.ItemSpacing = spacing >= 0 ? spacing : defaultItemSpacing;

			// Vertical alignment
			string attrVertAlign = ReadAttribute(node, "verticalAlign");
			if (!String.IsNullOrEmpty(attrVertAlign))
			{
				// The values are compared against the enum member names, so unknown text leaves
				// the current alignment unchanged.
				if (EqualNames(attrVertAlign, eVerticalItemsAlignment.Bottom))
				{
					container.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
				}
				else if (EqualNames(attrVertAlign, eVerticalItemsAlignment.Middle))
				{
					container.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
				}
				else if (EqualNames(attrVertAlign, eVerticalItemsAlignment.Top))
				{
					container.VerticalItemAlignment = eVerticalItemsAlignment.Top;
				}
			}

			// Horizontal alignment
			string attrHorAlign = ReadAttribute(node, "horizontalAlign");
			if (!String.IsNullOrEmpty(attrHorAlign))
			{
				if (EqualNames(attrHorAlign, eHorizontalItemsAlignment.Center))
				{
					container.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
				}
				else if (EqualNames(attrHorAlign, eHorizontalItemsAlignment.Left))
				{
					container.HorizontalItemAlignment = eHorizontalItemsAlignment.Left;
				}
				else if (EqualNames(attrHorAlign, eHorizontalItemsAlignment.Right))
				{
					container.HorizontalItemAlignment = eHorizontalItemsAlignment.Right;
				}
			}

			// Orientation
			string attrOrientation = ReadAttribute(node, "layoutOrientation");
			if (!String.IsNullOrEmpty(attrOrientation))
			{
				if (EqualNames(attrOrientation, eOrientation.Vertical))
				{
					container.LayoutOrientation = eOrientation.Vertical;
				}
				else if (EqualNames(attrOrientation, eOrientation.Horizontal))
				{
					container.LayoutOrientation = eOrientation.Horizontal;
				}
			}

			// Resize items to fit
			container.ResizeItemsToFit = ReadBooleanAttribute(
				node,
				"resizeItemsToFit",
				container.ResizeItemsToFit);

			// Background color
			Color? backColor = ReadColorAttribute(node, "backColor");
			if (backColor != null)
			{
				container.BackgroundStyle.BackColor = backColor.Value;
			}

			int minimumWidth = ReadSizeAttribute(node, "minimumWidth", -1);
			int minimumHeight = ReadSizeAttribute(node, "minimumHeight", -1);
			// A non-positive dimension becomes 0. For example, minimumWidth="40" with no height
			// gives a minimum size of 40x0.
			if (minimumWidth > 0 || minimumHeight > 0)
			{
				container.MinimumSize = new Size(
					minimumWidth > 0 ? minimumWidth : 0,
					minimumHeight > 0 ? minimumHeight : 0);
			}

			return container;
		}

		/// <summary>
		/// Writes <c>container</c> elements from the <see cref="ItemXml.Write(XmlWriter, IComponent)"/> or contained items.
		/// </summary>
		/// <param name="writer">Writer.</param>
		/// <param name="component"><see cref="ItemContainer"/> from which to construct the <c>container</c> element.</param>
		public void Write(XmlWriter writer, IComponent component)
		{
			ItemContainer itemContainer = (ItemContainer)component;

			using (new XmlWriteElement(writer, "container"))
			{
				writer.WriteAttributeString("id", itemContainer.Name);
				// Enum names are lower-cased so that the output matches the names that the Read
				// comparison accepts.
				writer.WriteAttributeString("layoutOrientation", itemContainer.LayoutOrientation.ToString().ToLower());
				writer.WriteAttributeString("isGroup", itemContainer.BeginGroup.ToString().ToLower());
				writer.WriteAttributeString("verticalAlign", itemContainer.VerticalItemAlignment.ToString().ToLower());
				writer.WriteAttributeString("horizontalAlign", itemContainer.HorizontalItemAlignment.ToString().ToLower());
				writer.WriteAttributeString("resizeItemsToFit", itemContainer.ResizeItemsToFit.ToString().ToLower());

				if (itemContainer.ItemSpacing != defaultItemSpacing)
				{
					writer.WriteAttributeString("itemSpacing", itemContainer.ItemSpacing.ToString().ToLower());
				}

				// Write sub-items
				foreach (BaseItem subItem in itemContainer.SubItems)
				{
					WriteControl(writer, subItem);
				}
			}
		}
	}
}
