/*
 * Loads and saves a gallery container in the ribbon XML. Read gets the container through
 * DemandComponent and applies its size, minimum size, popup and command attributes. It then hands
 * each child node to ReadControl, so nested items land in the container's SubItems. Write emits a
 * galleryContainer element with the same attributes and calls WriteControl for each sub-item, so
 * the read and write halves mirror each other.
 */
using System;
using DevComponents.DotNetBar;
using System.Xml;
using System.ComponentModel;

using System.Drawing;
using System.Windows.Forms;

namespace OblaLio.Ribbon.V18
{
    public class GalleryContainerXml: ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, System.Xml.XmlNode node)
        {
            // The container is created and configured before the loop because the children are
            // added to its SubItems collection.
            SubItemsCollection subItems = CreateGalleryContainer(parentSubItems, node).SubItems;
            foreach (XmlNode child in node.ChildNodes)
            {
                ReadControl(subItems, child);
            }
        }

        private static GalleryContainer CreateGalleryContainer(SubItemsCollection parentSubItems, System.Xml.XmlNode node)
        {
            GalleryContainer container = DemandComponent<GalleryContainer>(parentSubItems, node);
            int width = ReadSizeAttribute(node, "width", -1);
            int height = ReadSizeAttribute(node, "height", -1);
            // Both dimensions must be positive. For example, width 200 with a height of -1 leaves
            // DefaultSize untouched rather than setting only one side.
            if (width > 0 && height > 0) { container.DefaultSize = new Size(width, height); }

            int minimumWidth = ReadSizeAttribute(node, "minimumWidth", -1);
            int minimumHeight = ReadSizeAttribute(node, "minimumHeight", -1);
            // The same both-or-nothing rule as DefaultSize: a single positive minimum dimension is
            // ignored.
            if (minimumWidth > 0 && minimumHeight > 0) { container.MinimumSize = new Size(minimumWidth, minimumHeight); }

            string popup = ReadAttribute(node, "popup");
            if (!String.IsNullOrEmpty(popup))
            {
                // Convert.ToBoolean accepts only true or false text, in any casing; any other
                // non-empty value throws FormatException.
                container.EnableGalleryPopup = Convert.ToBoolean(popup);
            }

            ReadCommandAttributes(node, container);
            return container;
        }

        public void Write(System.Xml.XmlWriter writer, System.ComponentModel.IComponent component)
        {
            GalleryContainer container = (GalleryContainer)component;

            using (new XmlWriteElement(writer, "galleryContainer"))
            {
                writer.WriteAttributeString("id", container.Name);
                writer.WriteAttributeString("width", container.DefaultSize.Width.ToString());
                writer.WriteAttributeString("height", container.DefaultSize.Height.ToString());
                writer.WriteAttributeString("minimumWidth", container.MinimumSize.Width.ToString());
                writer.WriteAttributeString("minimumHeight", container.MinimumSize.Height.ToString());
                // Lowercased so the output reads true or false, which Convert.ToBoolean in Read
                // accepts back.
                writer.WriteAttributeString("popup", container.EnableGalleryPopup.ToString().ToLower());

                WriteCommandAttributes(writer, container);

                // Each sub-item is written inside the galleryContainer element, so nesting in the
                // XML follows nesting in SubItems.
                foreach (BaseItem child in container.SubItems)
                {
                    WriteControl(writer, child);
                }
            }
        }
    }
}
