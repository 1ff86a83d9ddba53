/*
 * Builds or updates an ItemContainer from a "container" element and writes one back out. Read gets
 * the container by id and applies grouping, spacing, alignment, orientation, sizing and color
 * attributes. It then passes each child element to ReadControl, which reads it into the
 * container's sub-items, so containers can nest. Write emits the layout attributes in lowercase
 * and recurses into the sub-items through WriteControl.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V17
{
    using IComponent = System.ComponentModel.IComponent;
    public class ContainerXml : ItemXml
    {
        /// <summary>
        /// Serves both as the fallback when reading and as the test for whether Write emits
        /// itemSpacing. A spacing of 1 is therefore omitted on output and restored on input.
        /// </summary>
        const int defaultItemSpacing = 1;
        
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            SubItemsCollection subItems = CreateContainer(parentSubItems, node).SubItems;
            foreach (XmlNode childNode in node.ChildNodes)
                ReadControl(subItems, childNode);
        }

        static ItemContainer CreateContainer(SubItemsCollection parentSubItems, XmlNode node)
        {
            ItemContainer container = DemandComponent<ItemContainer>(parentSubItems, node);

            string isGroup = ReadAttribute(node, "isGroup");
            // A missing attribute reads as an empty string and so gives false. Any value other
            // than "true", in any letter case, also gives false.
            container.BeginGroup = EqualNames(isGroup, "true");

            int itemSpacing = ReadSizeAttribute(node, "itemSpacing", -1);
            // Negative values, including the -1 absent sentinel, fall back to the default spacing
            // of 1; an explicit 0 is kept.
            container.ItemSpacing = itemSpacing >= 0 ? itemSpacing : defaultItemSpacing;

            string verticalAlign = ReadAttribute(node, "verticalAlign");
            if (!string.IsNullOrEmpty(verticalAlign))
            {
                // Each value is matched case-insensitively against the enum member's name. Values
                // that match no member leave the alignment unchanged.
                if (EqualNames(verticalAlign, eVerticalItemsAlignment.Bottom))
                    container.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
                else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Top))
                    container.VerticalItemAlignment = eVerticalItemsAlignment.Top;
                else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Middle))
                    container.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
            }

            string horizontalAlign = ReadAttribute(node, "horizontalAlign");
            if (!string.IsNullOrEmpty(horizontalAlign))
            {
                if (EqualNames(horizontalAlign, eHorizontalItemsAlignment.Left))
                    container.HorizontalItemAlignment = eHorizontalItemsAlignment.Left;
                else if (EqualNames(horizontalAlign, eHorizontalItemsAlignment.Center))
                    container.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
                else if (EqualNames(horizontalAlign, eHorizontalItemsAlignment.Right))
                    container.HorizontalItemAlignment = eHorizontalItemsAlignment.Right;
            }

            string layoutOrientation = ReadAttribute(node, "layoutOrientation");
            if (!string.IsNullOrEmpty(layoutOrientation))
            {
                if (EqualNames(layoutOrientation, eOrientation.Vertical))
                    container.LayoutOrientation = eOrientation.Vertical;
                else if (EqualNames(layoutOrientation, eOrientation.Horizontal))
                    container.LayoutOrientation = eOrientation.Horizontal;
            }

            // Passing the current value as the default means a missing attribute leaves
            // ResizeItemsToFit as it was.
            container.ResizeItemsToFit = ReadBooleanAttribute(node, "resizeItemsToFit", container.ResizeItemsToFit);

            Color? backColor = ReadColorAttribute(node, "backColor");
            if (backColor != null)
                container.BackgroundStyle.BackColor = backColor.Value;
                        
            int minimumWidth = ReadSizeAttribute(node, "minimumWidth", -1);
            int minimumHeight = ReadSizeAttribute(node, "minimumHeight", -1);
            // A minimum size is set only when at least one dimension is positive, and the other
            // dimension becomes 0. Example: minimumWidth="120" with no height gives Size(120, 0).
            if (minimumWidth > 0 || minimumHeight > 0)
                container.MinimumSize = new Size(minimumWidth > 0 ? minimumWidth : 0, minimumHeight > 0 ? minimumHeight : 0);
          
            return container;
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            ItemContainer container = (ItemContainer)component;
            using (XmlWriteElement element = new XmlWriteElement(writer, "container"))
            {
                writer.WriteAttributeString("id", container.Name);
                // Enum names are lowercased here and matched case-insensitively when read, so
                // these values round-trip.
                writer.WriteAttributeString("layoutOrientation", container.LayoutOrientation.ToString().ToLower());
                writer.WriteAttributeString("isGroup", container.BeginGroup.ToString().ToLower());
                writer.WriteAttributeString("verticalAlign", container.VerticalItemAlignment.ToString().ToLower());
                writer.WriteAttributeString("horizontalAlign", container.HorizontalItemAlignment.ToString().ToLower());
                writer.WriteAttributeString("resizeItemsToFit", container.ResizeItemsToFit.ToString().ToLower());
                if (container.ItemSpacing != defaultItemSpacing)
                    writer.WriteAttributeString("itemSpacing", container.ItemSpacing.ToString().ToLower());

                foreach (BaseItem subItem in container.SubItems)
                    WriteControl(writer, subItem);
            }
        }
    }
}
