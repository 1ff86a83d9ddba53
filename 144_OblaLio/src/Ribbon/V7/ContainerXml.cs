/*
 * Reads and writes an ItemContainer, whose children are themselves ribbon controls, as a
 * "container" element. Read gets the container through DemandComponent and sets grouping, spacing,
 * vertical alignment, orientation and resize-to-fit from attributes. It then passes every child
 * node to ReadControl with the container's sub-items as parent, so nested containers recurse.
 * Write emits the attributes and sends each sub-item to WriteControl.
 */
using System;
using System.ComponentModel;
using System.Xml;

using DevComponents.DotNetBar;
using OblaLio.Ribbon.V8;

namespace OblaLio.Ribbon.V7
{
    using IComponent = System.ComponentModel.IComponent;
    public class ContainerXml : ItemXml
    {
        #region Read

        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            SubItemsCollection subItems = CreateContainer(parentSubItems, node).SubItems;
            foreach (XmlNode child in node.ChildNodes)
            {
                ReadControl(subItems, child);
            }
        }

        static ItemContainer CreateContainer(SubItemsCollection parentSubItems, XmlNode node)
        {
            ItemContainer container = DemandComponent<ItemContainer>(parentSubItems, node);

            string isGroup = ReadAttribute(node, "isGroup");
            // Only "true", as compared by EqualNames, sets BeginGroup. A missing attribute or any
            // other value clears it.
            container.BeginGroup = EqualNames(isGroup, "true");

            int itemSpacingNode = ReadSizeAttribute(node, "itemSpacing");
            // A negative result from ReadSizeAttribute falls back to defaultItemSpacing (1). Zero
            // is kept, giving no spacing.
            container.ItemSpacing = (itemSpacingNode < 0) ? defaultItemSpacing : itemSpacingNode;

            string verticalAlign = ReadAttribute(node, "verticalAlign");
            // A missing or unmatched value leaves the container's current alignment unchanged. The
            // orientation block below follows the same rule.
            if (!string.IsNullOrEmpty(verticalAlign))
            {
                if (EqualNames(verticalAlign, eVerticalItemsAlignment.Middle))
                {
                    container.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
                }
                else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Top))
                {
                    container.VerticalItemAlignment = eVerticalItemsAlignment.Top;
                }
                else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Bottom))
                {
                    container.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
                }
            }
            string layoutOrientation = ReadAttribute(node, "layoutOrientation");
            if (!string.IsNullOrEmpty(layoutOrientation))
            {
                if (EqualNames(layoutOrientation, eOrientation.Vertical))
                {
                    container.LayoutOrientation = eOrientation.Vertical;
                }
                else if (EqualNames(layoutOrientation, eOrientation.Horizontal))
                {
                    container.LayoutOrientation = eOrientation.Horizontal;
                }
            }
            // The container's current setting is passed along as the fallback value.
            container.ResizeItemsToFit = ReadBooleanAttribute(node, "resizeItemsToFit", container.ResizeItemsToFit);
            return container;
        }

        #endregion

        #region Write

        public void Write(XmlWriter writer, IComponent component)
        {
            ItemContainer container = (ItemContainer)component;

            using (new XmlWriteElement(writer, "container"))
            {
                writer.WriteAttributeString("id", container.Name);
                // Enum names are lower-cased on output, so orientation is written as "vertical" or
                // "horizontal".
                writer.WriteAttributeString("layoutOrientation", container.LayoutOrientation.ToString().ToLower());
                writer.WriteAttributeString("isGroup", container.BeginGroup.ToString().ToLower());
                writer.WriteAttributeString("verticalAlign", container.VerticalItemAlignment.ToString().ToLower());
                // Spacing equal to the default of 1 is left out. Read restores 1 whenever
                // ReadSizeAttribute returns a negative value.
                if (container.ItemSpacing != defaultItemSpacing)
                {
                    writer.WriteAttributeString("itemSpacing", container.ItemSpacing.ToString().ToLower());
                }
                foreach (BaseItem item in container.SubItems)
                {
                    WriteControl(writer, item);
                }
            }
        }

        #endregion

        /// <summary>
        /// Shared by Read and Write, so the fallback and the value that is omitted on output are
        /// the same number.
        /// </summary>
        private const int defaultItemSpacing = 1;
    }
}
