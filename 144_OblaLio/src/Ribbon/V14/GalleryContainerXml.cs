/*
 * Maps a gallery container between an XML element and a DotNetBar GalleryContainer. Read obtains
 * the container for the node within the parent collection and applies size, minimum size, popup
 * and command attributes. It then hands each child node to ReadControl together with the
 * container's own SubItems, so nested controls are read into the container and not into its
 * parent. Write emits a "galleryContainer" element with the same attribute names and writes each
 * sub-item through WriteControl.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V14
{
    using IComponent = System.ComponentModel.IComponent;
    public class GalleryContainerXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            // The container is configured before any child is read, so children are added to a
            // container whose size and popup setting are already in place.
            var galleryContainer = CreateGalleryContainer(parentSubItems, node);
            var subItems = galleryContainer.SubItems;
            foreach (XmlNode child in node.ChildNodes)
            {
                ReadControl(subItems, child);
            }
        }

        private static GalleryContainer CreateGalleryContainer(
            SubItemsCollection parentSubItems,
            XmlNode node)
        {
            GalleryContainer galleryContainer = DemandComponent<GalleryContainer>(parentSubItems, node);
            int width = ReadSizeAttribute(node, "width", -1);
            int height = ReadSizeAttribute(node, "height", -1);
            // Width and height are applied only as a pair. For example, width="200" with no height
            // leaves DefaultSize unchanged, because the missing height reads back as the -1
            // default.
            if ((width > 0) && (height > 0))
            {
                galleryContainer.DefaultSize = new System.Drawing.Size(width, height);
            }
            int minWidth = ReadSizeAttribute(node, "minimumWidth", -1);
            int minHeight = ReadSizeAttribute(node, "minimumHeight", -1);
            // The minimum size follows the same rule: both values must be positive or MinimumSize
            // keeps its current value.
            if ((minWidth > 0) && (minHeight > 0))
            {
                galleryContainer.MinimumSize = new System.Drawing.Size(minWidth, minHeight);
            }
            string popup = ReadAttribute(node, "popup");
            if (!string.IsNullOrEmpty(popup))
            {
                // Convert.ToBoolean accepts "true" or "false" in any letter case and throws
                // FormatException on any other text. A missing or empty attribute leaves the
                // current popup setting alone.
                galleryContainer.EnableGalleryPopup = Convert.ToBoolean(popup);
            }
            ReadCommandAttributes(node, galleryContainer);
            return galleryContainer;
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            var galleryContainer = (GalleryContainer)component;
            using (new XmlWriteElement(writer, "galleryContainer"))
            {
                writer.WriteAttributeString("id", galleryContainer.Name);
                writer.WriteAttributeString("width", galleryContainer.DefaultSize.Width.ToString());
                writer.WriteAttributeString("height", galleryContainer.DefaultSize.Height.ToString());
                writer.WriteAttributeString("minimumWidth", galleryContainer.MinimumSize.Width.ToString());
                writer.WriteAttributeString("minimumHeight", galleryContainer.MinimumSize.Height.ToString());
                // The value is lower-cased so the output reads "true" or "false", which
                // Convert.ToBoolean in Read accepts.
                writer.WriteAttributeString("popup", galleryContainer.EnableGalleryPopup.ToString().ToLower());
                WriteCommandAttributes(writer, galleryContainer);
                // Sub-items are written in the order of the container's SubItems collection.
                foreach (BaseItem component2 in galleryContainer.SubItems)
                {
                    WriteControl(writer, component2);
                }
            }
        }
    }
}
