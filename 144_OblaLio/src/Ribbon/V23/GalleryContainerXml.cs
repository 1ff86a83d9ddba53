using System;
using System.Xml;
using DevComponents.DotNetBar;
using System.ComponentModel;

namespace OblaLio.Ribbon.V23
{
	using IComponent = System.ComponentModel.IComponent;
	/// <summary>
	/// This class defines how to read/write in XML a GalleryContainer instance
	/// </summary>
	public class GalleryContainerXml : ItemXml
	{
		#region IItemXml Members

		/// <summary>
		/// Reads a XML node to create and add the child item to the parent
		/// </summary>
		/// <param name="parentSubItems">The parent SubItems collection</param>
		/// <param name="node">The XML node defining the child item</param>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			SubItemsCollection subItems = CreateGalleryContainer(parentSubItems, node).SubItems;
			foreach (XmlNode childNode in node.ChildNodes)
			{
				ReadControl(subItems, childNode);
			}
		}

		/// <summary>
		/// Creates a GalleryContainer with attributes defined as an XML node
		/// </summary>
		/// <param name="parentSubItems">The parent SubItems collection</param>
		/// <param name="node">The XML node defining the child item</param>
		static GalleryContainer CreateGalleryContainer(SubItemsCollection parentSubItems, XmlNode node)
		{
			GalleryContainer galleryContainer = DemandComponent<GalleryContainer>(parentSubItems, node);

			// Specify dimensions
			int width = ReadSizeAttribute(node, "width", -1);
			int height = ReadSizeAttribute(node, "height", -1);
			// Both dimensions must be positive; one alone is ignored, unlike ContainerXml.
			if (width > 0 && height > 0)
			{
				galleryContainer.DefaultSize = new System.Drawing.Size(width, height);
			}

			int minimumWidth = ReadSizeAttribute(node, "minimumWidth", -1);
			int minimumHeight = ReadSizeAttribute(node, "minimumHeight", -1);
			// The minimum size has the same both-or-nothing rule.
			if (minimumWidth > 0 && minimumHeight > 0)
			{
				galleryContainer.MinimumSize = new System.Drawing.Size(minimumWidth, minimumHeight);
			}

			string popup = ReadAttribute(node, "popup");
			if (!string.IsNullOrEmpty(popup))
			{
				// Convert.ToBoolean accepts only "true"/"false" (case-insensitive) and throws on
				// anything else.
				galleryContainer.EnableGalleryPopup = Convert.ToBoolean(popup);
			}

			ReadCommandAttributes(node, galleryContainer);

			return galleryContainer;
		}

		/// <summary>
		/// Writes the child item as a XML node in the parent XML node
		/// </summary>
		/// <param name="writer">The XML writer</param>
		/// <param name="component">The child item to write as XML</param>
		public void Write(XmlWriter writer, IComponent component)
		{
			GalleryContainer galleryContainer = (GalleryContainer)component;
			using (new XmlWriteElement(writer, "galleryContainer"))
			{
				writer.WriteAttributeString("id", galleryContainer.Name);
				// Sizes are always written, even when they were not read, so a round trip adds
				// them.
				writer.WriteAttributeString("width", galleryContainer.DefaultSize.Width.ToString());
				writer.WriteAttributeString("height", galleryContainer.DefaultSize.Height.ToString());
				writer.WriteAttributeString("minimumWidth", galleryContainer.MinimumSize.Width.ToString());
				writer.WriteAttributeString("minimumHeight", galleryContainer.MinimumSize.Height.ToString());
				writer.WriteAttributeString("popup", galleryContainer.EnableGalleryPopup.ToString().ToLower());
				WriteCommandAttributes(writer, galleryContainer);

				// Children are written after the container's own attributes, recursively.
				foreach (BaseItem item in galleryContainer.SubItems)
				{
					ItemXml.WriteControl(writer, item);
				}
			}
		}

		#endregion
	}
}
