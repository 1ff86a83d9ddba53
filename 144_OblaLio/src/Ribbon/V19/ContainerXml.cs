namespace OblaLio.Ribbon.V19
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Xml;
    using DevComponents.DotNetBar;

    /// <summary>
    /// Read and write a container from/to XML.
    /// Containers lay out tools horizontally or vertically in a given orientation.
    /// Containers can be grouped.  The contents of a container can be resized by setting
    /// <c>resizeItemsToFit</c> to false and setting a minimum size.
    /// </summary>
    /// <example>
    /// An example of how to use a container is as follows:
    /// <code source="..\XmlFiles\ContainerExample1.xml" language="xml">
    /// </code>
    /// </example>
    /// <example>
    /// An example of how to set layout and alignment is as follows:
    /// <code source="..\XmlFiles\ContainerExample2.xml" language="xml">
    /// </code>
    /// </example>
    /// <example>
    /// An example of how to group containers is as follows:
    /// <code source="..\XmlFiles\ContainerExample3.xml" language="xml">
    /// </code>
    /// </example>
    /// <example>
    /// An example of how to set current background colors is as follows:
    /// <code source="..\XmlFiles\ContainerExample4.xml" language="xml">
    /// </code>
    /// </example>
    /// <example>
    /// An example of how to set the minimum size of the container is as follows:
    /// <code source="..\XmlFiles\ContainerExample5.xml" language="xml">
    /// </code>
    /// </example>
    /// <argument name="typeName">
    /// Name of this item type in the ribbon schema: <c>container</c>
    /// </argument>
    /// <argument name="id">
    /// Unique ID of this item
    /// </argument>
    /// <argument name="layoutOrientation">
    /// THE ORIENTATION OF ALL WIDGETS IN THE CONTAINER - (either "horizontal" or "vertical")
    /// </argument>
    /// <argument name="isGroup">
    /// If this is the first container of a group, true to set <c>true</c>, or false to
    /// set <c>false</c>
    /// </argument>
    /// <argument name="verticalAlign">
    /// Vertical alignment of the contents - can be either "top", "middle", or "bottom"
    /// </argument>
    /// <argument name="itemSpacing">
    /// Spacing in pixels between widgets in the container - zero to include no extra spacing
    /// </argument>
    /// <argument name="resizeItemsToFit">
    /// True to set <c>true</c> to automatically resize the contents to fit the allotted
    /// space, or false to set <c>false</c> to allow the contents to clip the available space
    /// </argument>
    /// <argument name="backColor">
    /// Background color - "hex color" (either "#RGB", "#RRGGBB', or #AARRGGBB") or "system sys" -
    /// see <see cref="Ribbon.SysColor"/>
    /// </argument>
    /// <argument name="minimumWidth">
    /// Minimum width in pixels of the visible content of the container - zero to match the width
    /// of the visible contents
    /// </argument>
    /// <argument name="minimumHeight">
    /// Minimum height in pixels of the visible content of the container - zero to match the
    /// height of the visible contents
    /// </argument>
    /// <category>Ribbon</category>
    public class ContainerXml : ItemXml
    {
        /// <summary>
        /// Spacing used when itemSpacing is absent or negative; Write omits itemSpacing when it
        /// equals this value.
        /// </summary>
        private const int defaultItemSpacing = 1;

        /// <summary>
        /// Reads this item from XML.
        /// </summary>
        /// <param name="parentSubItems">Parent element</param>
        /// <param name="node">XML element</param>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            // The container is configured first so its children are added to its SubItems in
            // document order.
            var parentContainerSubItems = CreateContainer(parentSubItems, node).SubItems;
            foreach (XmlNode childNode in node.ChildNodes)
            {
                ReadControl(parentContainerSubItems, childNode);
            }
        }

        /// <summary>
        /// Creates the container.
        /// </summary>
        /// <param name="parentSubItems">Parent element</param>
        /// <param name="node">XML element</param>
        /// <returns>
        /// The created control container.
        /// </returns>
        private static ItemContainer CreateContainer(SubItemsCollection parentSubItems, XmlNode node)
        {
            var itemContainer = DemandComponent<ItemContainer>(parentSubItems, node);

            var isGroupAttribute = ReadAttribute(node, "isGroup");
            // Only the literal "true" (per EqualNames) starts a group; any other value or an
            // absent attribute clears BeginGroup.
            itemContainer.BeginGroup = EqualNames(isGroupAttribute, "true");

            var itemSpacingAttribute = ReadSizeAttribute(node, "itemSpacing", -1);
            // ReadSizeAttribute returns -1 when itemSpacing is absent; zero is kept as a valid "no
            // extra spacing" value.
            itemContainer.ItemSpacing = itemSpacingAttribute >= 0
                                             ? itemSpacingAttribute
                                             : defaultItemSpacing;

            var verticalAlign = ReadAttribute(node, "verticalAlign");
            if (!string.IsNullOrEmpty(verticalAlign))
            {
                // Names are compared against the enum members; an unrecognised value leaves the
                // current alignment unchanged.
                if (EqualNames(verticalAlign, eVerticalItemsAlignment.Top))
                {
                    itemContainer.VerticalItemAlignment = eVerticalItemsAlignment.Top;
                }
                else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Middle))
                {
                    itemContainer.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
                }
                else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Bottom))
                {
                    itemContainer.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
                }
            }
            
            var horizontalAlign = ReadAttribute(node, "horizontalAlign");
            if (!string.IsNullOrEmpty(horizontalAlign))
            {
                if (EqualNames(horizontalAlign, eHorizontalItemsAlignment.Left))
                {
                    itemContainer.HorizontalItemAlignment = eHorizontalItemsAlignment.Left;
                }
                else if (EqualNames(horizontalAlign, eHorizontalItemsAlignment.Center))
                {
                    itemContainer.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
                }
                else if (EqualNames(horizontalAlign, eHorizontalItemsAlignment.Right))
                {
                    itemContainer.HorizontalItemAlignment = eHorizontalItemsAlignment.Right;
                }
            }

            var layoutOrientation = ReadAttribute(node, "layoutOrientation");
            if (!string.IsNullOrEmpty(layoutOrientation))
            {
                if (EqualNames(layoutOrientation, eOrientation.Vertical))
                {
                    itemContainer.LayoutOrientation = eOrientation.Vertical;
                }
                else if (EqualNames(layoutOrientation, eOrientation.Horizontal))
                {
                    itemContainer.LayoutOrientation = eOrientation.Horizontal;
                }
            }

            itemContainer.ResizeItemsToFit = ReadBooleanAttribute(node, "resizeItemsToFit",
                                                                  itemContainer.ResizeItemsToFit);

            var backColor = ReadColorAttribute(node, "backColor");
            if (backColor != null)
                itemContainer.BackgroundStyle.BackColor = backColor.Value;

            var minimumWidth = ReadSizeAttribute(node, "minimumWidth", -1);
            var minimumHeight = ReadSizeAttribute(node, "minimumHeight", -1);
            // A size is set when either minimum is positive; the other dimension becomes 0. For
            // example minimumWidth 120 with no minimumHeight gives 120 x 0.
            if (minimumWidth > 0 || minimumHeight > 0)
            {
                itemContainer.MinimumSize = new Size(minimumWidth > 0 ? minimumWidth : 0,
                                                     minimumHeight > 0 ? minimumHeight : 0);
            }

            return itemContainer;
        }

        /// <summary>
        /// Writes this item as XML.
        /// </summary>
        /// <param name="writer">XML stream</param>
        /// <param name="component">Item to be saved</param>
        public void Write(XmlWriter writer, IComponent component)
        {
            var item = (ItemContainer)component;

            using (new XmlWriteElement(writer, "container"))
            {
                writer.WriteAttributeString("id", item.Name);
                // Enum names are lower-cased so they match the names the reader compares against.
                writer.WriteAttributeString("layoutOrientation", item.LayoutOrientation.ToString().ToLower());
                writer.WriteAttributeString("isGroup", item.BeginGroup.ToString().ToLower());
                writer.WriteAttributeString("verticalAlign", item.VerticalItemAlignment.ToString().ToLower());
                // Default spacing is omitted so reading falls back to defaultItemSpacing and
                // round-trips to the same value.
                if (item.ItemSpacing != defaultItemSpacing)
                    writer.WriteAttributeString("itemSpacing", item.ItemSpacing.ToString().ToLower());
                writer.WriteAttributeString("horizontalAlign", item.HorizontalItemAlignment.ToString().ToLower());
                writer.WriteAttributeString("resizeItemsToFit", item.ResizeItemsToFit.ToString().ToLower());
                if (!item.BackgroundStyle.BackColor.IsEmpty)
                    writer.WriteAttributeString("backColor", "#" + item.BackgroundStyle.BackColor.ToArgb().ToString("X8"));
                if (item.MinimumSize.Width > 0)
                    writer.WriteAttributeString("minimumWidth", item.MinimumSize.Width.ToString());
                if (item.MinimumSize.Height > 0)
                    writer.WriteAttributeString("minimumHeight", item.MinimumSize.Height.ToString());

                foreach (BaseItem subItem in item.SubItems)
                {
                    WriteControl(writer, subItem);
                }
            }
        }
    }
}
