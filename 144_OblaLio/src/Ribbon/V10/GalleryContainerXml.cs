/*
 * Reads and writes a GalleryContainer from a galleryContainer XML element. Read obtains the
 * container through DemandComponent and applies its default and minimum sizes, the popup flag and
 * command attributes. It then passes every child node to ReadControl with the container's SubItems
 * as the target. Write emits the same attribute names and writes each sub-item through
 * WriteControl.
 */
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.Ribbon.V14;
using OblaLio.UICommands;
using System;
using System.Drawing;

namespace OblaLio.Ribbon.V10
{
	using IComponent = System.ComponentModel.IComponent;
	public class GalleryContainerXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			SubItemsCollection childSubItems = CreateGalleryContainer(parentSubItems, node).SubItems;

			foreach (XmlNode childNode in node.ChildNodes)
			{
				ReadControl(childSubItems, childNode);
			}
		}

		#region private

		private static GalleryContainer CreateGalleryContainer(SubItemsCollection parentSubItems, XmlNode node)
		{
			GalleryContainer container = DemandComponent<GalleryContainer>(parentSubItems, node);

			int width = ReadSizeAttribute(node, "width");
			int height = ReadSizeAttribute(node, "height");
			// A size is set only when both dimensions are positive, so width 200 with no usable
			// height leaves DefaultSize as it was; MinimumSize follows the same rule.
			if (width > 0 && height > 0)
				container.DefaultSize = new Size(width, height);

			int minWidth = ReadSizeAttribute(node, "minimumWidth");
			int minHeight = ReadSizeAttribute(node, "minimumHeight");
			if (minWidth > 0 && minHeight > 0)
				container.MinimumSize = new Size(minWidth, minHeight);

			string popup = ReadAttribute(node, "popup");
			// Convert.ToBoolean accepts "true" or "false" in any case and throws FormatException
			// for other text such as "yes".
			if (!string.IsNullOrEmpty(popup))
				container.EnableGalleryPopup = Convert.ToBoolean(popup);

			ReadCommandAttributes(node, container);

			return container;
		}

		#endregion

		#region IXmlWriter Members

		public void Write(XmlWriter writer, IComponent component)
		{
			GalleryContainer container = (GalleryContainer)component;
			using (new XmlWriteElement(writer, "galleryContainer"))
			{
				writer.WriteAttributeString("id", container.Name);
				// All four dimensions are always written, and a zero dimension read back leaves
				// that size unchanged.
				writer.WriteAttributeString("width", container.DefaultSize.Width.ToString());
				writer.WriteAttributeString("height", container.DefaultSize.Height.ToString());
				writer.WriteAttributeString("minimumWidth", container.MinimumSize.Width.ToString());
				writer.WriteAttributeString("minimumHeight", container.MinimumSize.Height.ToString());
				writer.WriteAttributeString("popup", container.EnableGalleryPopup.ToString().ToLower());
				WriteCommandAttributes(writer, container);
				foreach (BaseItem item in container.SubItems)
				{
					WriteControl(writer, item);
				}
			}
		}
		#endregion
	}
}
