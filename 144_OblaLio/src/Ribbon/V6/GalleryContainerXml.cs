/*
 * Maps gallery containers to "galleryContainer" elements. Read finds or creates the gallery by id
 * and applies its default and minimum sizes, popup flag and command. It then reads each child
 * through ItemXml.ReadControl into its SubItems. Write emits every size and flag unconditionally
 * and recurses over the sub-items.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Xml;

using OblaLio.UICommands;

namespace OblaLio.Ribbon.V6
{
	using IComponent = System.ComponentModel.IComponent;
	public class GalleryContainerXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			SubItemsCollection subItems = GalleryContainerXml.CreateGalleryContainer(parentSubItems, node).SubItems;
			foreach (XmlNode xmlNode in node.ChildNodes)
			{
				ItemXml.ReadControl(subItems, xmlNode);
			}
		}
		private static GalleryContainer CreateGalleryContainer(SubItemsCollection parentSubItems, XmlNode node)
		{
			GalleryContainer galleryContainer = ItemXml.DemandComponent<GalleryContainer>(parentSubItems, node);
			int width = ItemXml.ReadSizeAttribute(node, "width");
			int height = ItemXml.ReadSizeAttribute(node, "height");
			// A size is applied only when both dimensions are positive. For example, width="200"
			// with no height (read as -1) leaves DefaultSize unchanged. The minimum size below
			// follows the same rule.
			bool hasDefaultSize = width > 0 && height > 0;
			if (hasDefaultSize)
			{
				galleryContainer.DefaultSize = new Size(width, height);
			}
			int minimumWidth = ItemXml.ReadSizeAttribute(node, "minimumWidth");
			int minimumHeight = ItemXml.ReadSizeAttribute(node, "minimumHeight");
			bool hasMinimumSize = minimumWidth > 0 && minimumHeight > 0;
			if (hasMinimumSize)
			{
				galleryContainer.MinimumSize = new Size(minimumWidth, minimumHeight);
			}
			string popupValue = ItemXml.ReadAttribute(node, "popup");
			bool hasPopup = !string.IsNullOrEmpty(popupValue);
			if (hasPopup)
			{
				// Convert.ToBoolean accepts "true" or "false" in any case. It throws a
				// FormatException for anything else, such as "yes".
				galleryContainer.EnableGalleryPopup = Convert.ToBoolean(popupValue);
			}
			ItemXml.ReadCommandAttributes(node, galleryContainer);
			return galleryContainer;
		}
		public void Write(XmlWriter writer, IComponent component)
		{
			GalleryContainer galleryContainer = (GalleryContainer)component;
			using (new XmlWriteElement(writer, "galleryContainer"))
			{
				writer.WriteAttributeString("id", galleryContainer.Name);
				// A zero dimension written here reads back as "not set", because Read applies only
				// pairs where both values are positive.
				writer.WriteAttributeString("width", galleryContainer.DefaultSize.Width.ToString());
				writer.WriteAttributeString("height", galleryContainer.DefaultSize.Height.ToString());
				writer.WriteAttributeString("minimumWidth", galleryContainer.MinimumSize.Width.ToString());
				writer.WriteAttributeString("minimumHeight", galleryContainer.MinimumSize.Height.ToString());
				writer.WriteAttributeString("popup", galleryContainer.EnableGalleryPopup.ToString().ToLower());
				ItemXml.WriteCommandAttributes(writer, galleryContainer);
				foreach (BaseItem component2 in (System.Collections.CollectionBase)galleryContainer.SubItems)
				{
					ItemXml.WriteControl(writer, component2);
				}
			}
		}
	}
}
