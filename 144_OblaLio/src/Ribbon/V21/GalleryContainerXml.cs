/*
 * Reads a gallery container and its child controls from XML, and writes it back. Read configures
 * the container from its size, minimum-size, popup and command attributes. It then passes each
 * child element to ReadControl with the gallery's SubItems as the target. Write emits all of those
 * values unconditionally and writes each sub-item inside the element through WriteControl.
 */
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;
using System;
using System.Drawing;

namespace OblaLio.Ribbon.V21
{
    using IComponent = System.ComponentModel.IComponent;
    /// <summary>
    /// Serialization for gallery containers
    /// </summary>
    public class GalleryContainerXml : ItemXml
    {
        /// <summary>
        /// Read items from an Xml element for a group.
        /// </summary>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            // Create gallery container item
            var subItems = CreateGalleryContainer(parentSubItems, node).SubItems;

            // Add buttons to items collection
            foreach (XmlNode childNode in node.ChildNodes)
            {
                // Controls do not always create an item
                ReadControl(subItems, childNode);
            }
        }

        private static GalleryContainer CreateGalleryContainer(SubItemsCollection parentSubItems, XmlNode node)
        {
            var galleryContainer = DemandComponent<GalleryContainer>(parentSubItems, node);

            var width = ReadSizeAttribute(node, "width", -1);
            var height = ReadSizeAttribute(node, "height", -1);
            // Both dimensions must be positive; width="200" with no height leaves DefaultSize
            // unchanged, unlike the container reader, which accepts a single dimension.
            if (width > 0 && height > 0)
            {
                galleryContainer.DefaultSize = new Size(width, height);
            }
            var minimumWidth = ReadSizeAttribute(node, "minimumWidth", -1);
            var minimumHeight = ReadSizeAttribute(node, "minimumHeight", -1);
            // Minimum size follows the same rule: both values must be positive, or nothing
            // changes.
            if (minimumWidth > 0 && minimumHeight > 0)
            {
                galleryContainer.MinimumSize = new Size(minimumWidth, minimumHeight);
            }
            var popup = ReadAttribute(node, "popup");
            if (!string.IsNullOrEmpty(popup))
            {
                // Convert.ToBoolean accepts "true" or "false" in any case and throws
                // FormatException for any other text.
                galleryContainer.EnableGalleryPopup = Convert.ToBoolean(popup);
            }
            // The command is bound after the sizes and popup are set; the value it returns is not
            // used here.
            ReadCommandAttributes(node, galleryContainer);

            return galleryContainer;
        }

        /// <summary>
        /// Write a GalleryContainer to Xml.
        /// </summary>
        public void Write(XmlWriter writer, IComponent component)
        {
            var galleryContainer = (GalleryContainer)component;
            using (new XmlWriteElement(writer, "galleryContainer"))
            {
                writer.WriteAttributeString("id", galleryContainer.Name);
                // Sizes are written whatever their value; a zero dimension read back is ignored by
                // the positive checks in Read.
                writer.WriteAttributeString("width", galleryContainer.DefaultSize.Width.ToString());
                writer.WriteAttributeString("height", galleryContainer.DefaultSize.Height.ToString());
                writer.WriteAttributeString("minimumWidth", galleryContainer.MinimumSize.Width.ToString());
                writer.WriteAttributeString("minimumHeight", galleryContainer.MinimumSize.Height.ToString());
                // Written as lowercase "true" or "false", which Convert.ToBoolean reads back.
                writer.WriteAttributeString("popup", galleryContainer.EnableGalleryPopup.ToString().ToLower());
                WriteCommandAttributes(writer, galleryContainer);

                foreach (BaseItem button in galleryContainer.SubItems)
                {
                    WriteControl(writer, button);
                }
            }
        }
    }
}
