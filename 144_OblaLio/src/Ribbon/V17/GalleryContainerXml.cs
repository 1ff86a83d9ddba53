/*
 * Reads and writes a gallery container element of the ribbon XML. Read obtains a GalleryContainer
 * for the node through DemandComponent, applies its size, minimum size, popup and command
 * attributes, then hands every child node to ReadControl so nested items land in the container's
 * SubItems. Write emits a galleryContainer element with the same attributes, then passes each sub
 * item to WriteControl. Reading and writing both recurse through the shared ItemXml helpers.
 */
namespace OblaLio.Ribbon.V17
{
    using System;
    using System.ComponentModel;
    using System.Xml;

    using DevComponents.DotNetBar;

    /// <summary>
    /// GalleryContainerXml
    /// </summary>
    public class GalleryContainerXml : ItemXml
    {
        /// <summary>
        /// ItemXml
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            // The container is fully configured before any child is read, so children are added
            // into the SubItems of an already set-up container.
            SubItemsCollection contents = CreateGalleryContainer(parentSubItems, node).SubItems;
            System.Diagnostics.Debug.Assert(contents != null);
            foreach (XmlNode child in node.ChildNodes)
            {
                ReadControl(contents, child);
            }
        }

        private static GalleryContainer CreateGalleryContainer(SubItemsCollection parentSubItems, XmlNode node)
        {
            GalleryContainer gc = DemandComponent<GalleryContainer>(parentSubItems, node);

            int width = ReadSizeAttribute(node, "width", -1);
            int height = ReadSizeAttribute(node, "height", -1);
            // Both dimensions must be positive. A single one, or the -1 default from a missing
            // attribute, leaves DefaultSize as it was; for example, width 200 with no height keeps
            // the old size.
            if (width > 0 && height > 0)
            {
                gc.DefaultSize = new System.Drawing.Size(width, height);
            }

            int minWidth = ReadSizeAttribute(node, "minimumWidth", -1);
            int minHeight = ReadSizeAttribute(node, "minimumHeight", -1);
            if (minWidth > 0 && minHeight > 0)
            {
                gc.MinimumSize = new System.Drawing.Size(minWidth, minHeight);
            }

            // Convert.ToBoolean accepts "true" or "false" in any case and throws FormatException
            // on other text. An empty or missing attribute leaves EnableGalleryPopup unchanged.
            string buttonVisible = ReadAttribute(node, "popup");
            if (!string.IsNullOrEmpty(buttonVisible))
            {
                gc.EnableGalleryPopup = Convert.ToBoolean(buttonVisible);
            }

            ReadCommandAttributes(node, gc);

            return gc;
        }

        /// <summary>
        /// ItemXml
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="component"></param>
        public void Write(XmlWriter writer, IComponent component)
        {
            GalleryContainer gc = (GalleryContainer)component;
            using (new XmlWriteElement(writer, "galleryContainer"))
            {
                writer.WriteAttributeString("id", gc.Name);
                // Both sizes are always written, so a round trip writes whatever DefaultSize and
                // MinimumSize held, even when the source XML had no such attributes.
                writer.WriteAttributeString("width", gc.DefaultSize.Width.ToString());
                writer.WriteAttributeString("height", gc.DefaultSize.Height.ToString());
                writer.WriteAttributeString("minimumWidth", gc.MinimumSize.Width.ToString());
                writer.WriteAttributeString("minimumHeight", gc.MinimumSize.Height.ToString());
                // The value is lower-cased; Convert.ToBoolean in the reader accepts it in either
                // case.
                writer.WriteAttributeString("popup", gc.EnableGalleryPopup.ToString().ToLower());
                WriteCommandAttributes(writer, gc);

                foreach (BaseItem item in gc.SubItems)
                {
                    WriteControl(writer, item);
                }
            }
        }
    }
}
