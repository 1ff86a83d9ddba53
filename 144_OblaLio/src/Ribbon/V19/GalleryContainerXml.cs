namespace OblaLio.Ribbon.V19
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Xml;
    using DevComponents.DotNetBar;

    /// <summary>
    /// Read and write a gallery container from/to XML.
    /// Gallery containers allow resizable containers of common widgets.
    /// Currently the gallery must be populated by a gallery popup control.
    /// </summary>
    /// <example>
    /// An example of how to use a gallery container is as follows:
    /// <code source="..\XmlFiles\GalleryContainerExample.xml" language="xml">
    /// </code>
    /// </example>
    /// <argument name="typeName">
    /// Name of this item type in the ribbon schema: <c>galleryContainer</c>
    /// </argument>
    /// <argument name="id">
    /// Unique ID of this item
    /// </argument>
    /// <argument name="width">Default width in pixels of the gallery container</argument>
    /// <argument name="height">Default height in pixels of the gallery container</argument>
    /// <argument name="minimumWidth">Minimum width in pixels of the gallery container</argument>
    /// <argument name="minimumHeight">Minimum height in pixels of the gallery container</argument>
    /// <argument name="popup">Set to "false" if you do not want to include a popup</argument>
    /// <category>Ribbon</category>
    public class GalleryContainerXml : ItemXml
    {
        /// <summary>
        /// Reads this item from XML.
        /// </summary>
        /// <param name="parentSubItems">Parent element</param>
        /// <param name="node">XML element</param>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            // The gallery is configured first so its children are added to its SubItems in
            // document order.
            var galleryContainerSubItems = CreateGalleryContainer(parentSubItems, node).SubItems;
            foreach (XmlNode childNode in node.ChildNodes)
            {
                ReadControl(galleryContainerSubItems, childNode);
            }
        }

        /// <summary>
        /// Creates the gallery container.
        /// </summary>
        /// <param name="parentSubItems">Parent element</param>
        /// <param name="node">XML element</param>
        /// <returns>
        /// The created gallery container.
        /// </returns>
        private static GalleryContainer CreateGalleryContainer(SubItemsCollection parentSubItems,
                                                               XmlNode node)
        {
            var popup = DemandComponent<GalleryContainer>(parentSubItems, node);

            var width = ReadSizeAttribute(node, "width", -1);
            var height = ReadSizeAttribute(node, "height", -1);
            // Both width and height must be positive; if either is missing the default size stays
            // unchanged.
            if (width > 0 && height > 0)
            {
                popup.DefaultSize = new Size(width, height);
            }

            var minimumWidth = ReadSizeAttribute(node, "minimumWidth", -1);
            var minimumHeight = ReadSizeAttribute(node, "minimumHeight", -1);
            // The minimum size is set only when both dimensions are positive.
            if (minimumWidth > 0 && minimumHeight > 0)
            {
                popup.MinimumSize = new Size(minimumWidth, minimumHeight);
            }

            var enable = ReadAttribute(node, "popup");
            if (!string.IsNullOrEmpty(enable))
            {
                // Convert.ToBoolean accepts only "true" or "false" (any case); other text throws a
                // FormatException.
                popup.EnableGalleryPopup = Convert.ToBoolean(enable);
            }

            ReadCommandAttributes(node, popup);

            return popup;
        }

        /// <summary>
        /// Writes this item as XML.
        /// </summary>
        /// <param name="writer">XML stream</param>
        /// <param name="component">Item to be saved</param>
        public void Write(XmlWriter writer, IComponent component)
        {
            var item = (GalleryContainer)component;

            using (new XmlWriteElement(writer, "galleryContainer"))
            {
                writer.WriteAttributeString("id", item.Name);
                // Sizes are always written, including zero values that reading then ignores.
                writer.WriteAttributeString("width", item.DefaultSize.Width.ToString());
                writer.WriteAttributeString("height", item.DefaultSize.Height.ToString());
                writer.WriteAttributeString("minimumWidth", item.MinimumSize.Width.ToString());
                writer.WriteAttributeString("minimumHeight", item.MinimumSize.Height.ToString());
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
