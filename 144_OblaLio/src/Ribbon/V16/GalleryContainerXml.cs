namespace OblaLio.Ribbon.V16
{
	using System;
	using System.Drawing;
	using System.Xml;
	using System.ComponentModel;
	using DevComponents.DotNetBar;
	using OblaLio.UICommands;

	public class GalleryContainerXml : ItemXml
	{
		/// <summary>
		/// Reads galleryContainer content into a <see cref="GalleryContainer"/>.
		/// </summary>
		/// <param name="parentSubItems">Parent collection.</param>
		/// <param name="node">Node.</param>
		/// <remarks>
		/// <para>
		/// If <paramref name="node"/> has declares a valid <c>id</c> attribute and the ID matches
		/// a <see cref="GalleryContainer"/>'s <see cref="Component.Site"/> <c>Name</c>, that
		/// <c>galleryContainer</c> will be returned. Otherwise it will create a new <c>galleryContainer</c> and return
		/// it. Support for the <c>id</c> declaration is required for further declaration or patching of
		/// the <see cref="GalleryContainer"/>. An potential <c>id</c> declaration is performed in the associated
		/// <see cref="Write(XmlWriter, IComponent)"/>.
		/// </para>
		/// <para>
		/// Optional attributes include <c>width</c>, <c>height</c>, <c>minimumWidth</c>, <c>minimumHeight</c>,
		/// and <c>popup</c>.
		/// </para>
		/// <para>
		/// Components found in <c>GalleryContainer</c>s are added to their owner's <see cref="BaseItem.SubItems"/> collection.
		/// </para>
		/// </remarks>
		/// <example>
		/// <code>
		/// <galleryContainer width="180" height="109" minimumWidth="150" minimumHeight="80">
		/// </code>
		/// </example>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			var galleryContainer = CreateGalleryContainer(parentSubItems, node);
			var subItems = galleryContainer.SubItems;

			foreach (XmlNode childNode in node.ChildNodes)
			{
				ReadControl(subItems, childNode);
			}
		}

		/// <summary>
		/// Creates a galleryContainer
		/// </summary>
		/// <param name="node">Node.</param>
		/// <param name="parentSubItems">Parent collection.</param>
		/// <returns>New galleryContainer.</returns>
		private static GalleryContainer CreateGalleryContainer(SubItemsCollection parentSubItems, XmlNode node)
		{
			GalleryContainer galleryContainer = DemandComponent<GalleryContainer>(parentSubItems, node);

			// Size / preferred size
			int width = ReadSizeAttribute(node, "width", -1);
			int height = ReadSizeAttribute(node, "height", -1);
			// Both dimensions must be positive, otherwise the default size stays unchanged; the
			// minimum size works the same way.
			if (width > 0 && height > 0)
			{
				galleryContainer.DefaultSize = new Size(width, height);
			}

			// Minimum size
			int minimumWidth = ReadSizeAttribute(node, "minimumWidth", -1);
			int minimumHeight = ReadSizeAttribute(node, "minimumHeight", -1);
			if (minimumWidth > 0 && minimumHeight > 0)
			{
				galleryContainer.MinimumSize = new Size(minimumWidth, minimumHeight);
			}

			// Gallery popup
			string popup = ReadAttribute(node, "popup");
			if (!String.IsNullOrEmpty(popup))
			{
				// Convert.ToBoolean accepts only "true" or "false" in any case and throws
				// FormatException on any other text.
				galleryContainer.EnableGalleryPopup = Convert.ToBoolean(popup);
			}

			ReadCommandAttributes(node, galleryContainer);
			return galleryContainer;
		}

		/// <summary>
		/// Writes <c>galleryContainer</c> elements from the <see cref="ItemXml.Write(XmlWriter, IComponent)"/> or contained
		/// items.
		/// </summary>
		/// <param name="writer">Writer.</param>
		/// <param name="component"><see cref="GalleryContainer"/> from which to construct the <c>galleryContainer</c> element.</param>
		public void Write(XmlWriter writer, IComponent component)
		{
			GalleryContainer item = (GalleryContainer)component;

			using (new XmlWriteElement(writer, "galleryContainer"))
			{
				writer.WriteAttributeString("id", item.Name);
				// Sizes are written whether or not they were set, so an unset size is written as
				// its current values.
				writer.WriteAttributeString("width", item.DefaultSize.Width.ToString());
				writer.WriteAttributeString("height", item.DefaultSize.Height.ToString());
				writer.WriteAttributeString("minimumWidth", item.MinimumSize.Width.ToString());
				writer.WriteAttributeString("minimumHeight", item.MinimumSize.Height.ToString());
				writer.WriteAttributeString("popup", item.EnableGalleryPopup.ToString().ToLower());

				// Attributes
				WriteCommandAttributes(writer, item);

				// Write sub-items
				foreach (BaseItem subItem in item.SubItems)
				{
					WriteControl(writer, subItem);
				}
			}
		}
	}
}
