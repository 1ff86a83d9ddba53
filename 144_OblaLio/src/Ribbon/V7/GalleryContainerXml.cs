/*
 * Reads and writes a GalleryContainer as a "galleryContainer" element with default and minimum
 * sizes, a popup flag, command attributes and nested controls. Read obtains the container through
 * DemandComponent, applies the attributes, then passes each child node to ReadControl under the
 * gallery's sub-items. Write emits every attribute without conditions and sends each sub-item to
 * WriteControl.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;

using DevComponents.DotNetBar;
using OblaLio.Ribbon.V8;

namespace OblaLio.Ribbon.V7
{
    using IComponent = System.ComponentModel.IComponent;
    public class GalleryContainerXml : ItemXml
    {
        #region Read

        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            SubItemsCollection subItems = CreateGalleryContainer(parentSubItems, node).SubItems;
            foreach (XmlNode child in node.ChildNodes)
            {
                ReadControl(subItems, child);
            }
        }

        static GalleryContainer CreateGalleryContainer(SubItemsCollection parentSubItems, XmlNode node)
        {
            GalleryContainer galleryContainer = DemandComponent<GalleryContainer>(parentSubItems, node);

            int width = ReadSizeAttribute(node, "width");
            int height = ReadSizeAttribute(node, "height");
            // A size is applied only when both sides are positive. Width 200 with no usable height
            // leaves DefaultSize untouched; minimum size follows the same rule below.
            if (width > 0 && height > 0)
            {
                galleryContainer.DefaultSize = new Size(width, height);
            }
            int minWidth = ReadSizeAttribute(node, "minimumWidth");
            int minHeight = ReadSizeAttribute(node, "minimumHeight");
            if (minWidth > 0 && minHeight > 0)
            {
                galleryContainer.MinimumSize = new Size(minWidth, minHeight);
            }
            string popup = ReadAttribute(node, "popup");
            if (!string.IsNullOrEmpty(popup))
            {
                // Convert.ToBoolean accepts "true" or "false" in any case. It throws
                // FormatException on other text such as "yes".
                galleryContainer.EnableGalleryPopup = Convert.ToBoolean(popup);
            }
            ReadCommandAttributes(node, galleryContainer);
            return galleryContainer;
        }

        #endregion

        #region Write

        public void Write(XmlWriter writer, IComponent component)
        {
            GalleryContainer galleryContainer = (GalleryContainer)component;

            using (new XmlWriteElement(writer, "galleryContainer"))
            {
                writer.WriteAttributeString("id", galleryContainer.Name);
                writer.WriteAttributeString("width", galleryContainer.DefaultSize.Width.ToString());
                writer.WriteAttributeString("height", galleryContainer.DefaultSize.Height.ToString());
                writer.WriteAttributeString("minimumWidth", galleryContainer.MinimumSize.Width.ToString());
                writer.WriteAttributeString("minimumHeight", galleryContainer.MinimumSize.Height.ToString());
                // bool.ToString gives "True", so lowering it yields the "true" or "false" that
                // Convert.ToBoolean parses back.
                writer.WriteAttributeString("popup", galleryContainer.EnableGalleryPopup.ToString().ToLower());
                WriteCommandAttributes(writer, galleryContainer);

                foreach (BaseItem item in galleryContainer.SubItems)
                {
                    WriteControl(writer, item);
                }
            }
        }

        #endregion
    }
}
