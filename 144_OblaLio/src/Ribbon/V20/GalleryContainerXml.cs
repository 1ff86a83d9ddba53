/*
 * Builds a DotNetBar GalleryContainer from an XML element and writes one back out as a
 * "galleryContainer" element. Read gets the container through DemandComponent and applies size,
 * minimum size, popup and command attributes. It then hands each child node to ReadControl, so
 * nested items land in the container's SubItems. Write mirrors this: it emits the same attribute
 * names and then calls WriteControl for every sub-item, so the element nests the same way it is
 * read.
 */
using System;
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using OblaLio.UICommands;
using DevComponents.DotNetBar.Layout;

namespace OblaLio.Ribbon.V20
{
    using IComponent = System.ComponentModel.IComponent;
    public class GalleryContainerXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {

            SubItemsCollection galleryItems = CreateGalleryContainer(parentSubItems, node).SubItems;

            foreach (XmlNode childNode in node.ChildNodes)
            {
                ReadControl(galleryItems, childNode);
            }
        }
        private static GalleryContainer CreateGalleryContainer(SubItemsCollection parentSubItems, XmlNode node)
        {
            GalleryContainer item = DemandComponent<GalleryContainer>(parentSubItems, node);

            // Default size is applied only when both attributes are positive. With width="200" and
            // no height, height reads as -1, so DefaultSize keeps its current value. The minimum
            // size below follows the same rule.
            int width = ReadSizeAttribute(node, "width", -1);
            int height = ReadSizeAttribute(node, "height", -1);
            if (width > 0 && height > 0)
            {
                item.DefaultSize = new Size(width, height);
            }

            int minimumWidth = ReadSizeAttribute(node, "minimumWidth", -1);
            int minimumHeight = ReadSizeAttribute(node, "minimumHeight", -1);
            if (minimumWidth > 0 && minimumHeight > 0)
            {
                item.MinimumSize = new Size(minimumWidth, minimumHeight);
            }

            string popup = ReadAttribute(node, "popup");
            if (!String.IsNullOrEmpty(popup))
            {
                // Convert.ToBoolean accepts "true" or "false" in any letter case and throws
                // FormatException for anything else, such as "yes".
                item.EnableGalleryPopup = Convert.ToBoolean(popup);
            }

            ReadCommandAttributes(node, item);

            return item;
        }
        public void Write(XmlWriter writer, IComponent component)
        {
            GalleryContainer item = (GalleryContainer)component;
            using (new XmlWriteElement(writer, "galleryContainer"))
            {
                writer.WriteAttributeString("id", item.Name);
                writer.WriteAttributeString("width", item.DefaultSize.Width.ToString());
                writer.WriteAttributeString("height", item.DefaultSize.Height.ToString());
                writer.WriteAttributeString("minimumWidth", item.MinimumSize.Width.ToString());
                writer.WriteAttributeString("minimumHeight", item.MinimumSize.Height.ToString());
                // The boolean is written as lowercase "true" or "false", which Convert.ToBoolean
                // in CreateGalleryContainer accepts when the element is read back.
                writer.WriteAttributeString("popup", item.EnableGalleryPopup.ToString().ToLower());

                WriteCommandAttributes(writer, item);

                foreach (BaseItem subItem in item.SubItems)
                {
                    WriteControl(writer, subItem);
                }
            }
        }
    }
}
