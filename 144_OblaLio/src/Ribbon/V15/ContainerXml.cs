/*
 * Reads container nodes into ItemContainer layout items and writes them back as "container"
 * elements. Read configures grouping, spacing, alignment, orientation, fitting, background colour
 * and minimum size from the attributes. It then reads each child node recursively into the
 * container's sub-items. Write emits the layout settings and every sub-item, but not the
 * background colour or the minimum size.
 */
namespace OblaLio.Ribbon.V15
{
    using DevComponents.DotNetBar;
    using System;
    using System.Drawing;
    using System.Xml;

    public class ContainerXml : ItemXml
    {
        private const int defaultItemSpacing = 1;

        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            // Child nodes are added to the container's own sub-items, so containers can hold other
            // containers as well as items.
            SubItemsCollection subItems = CreateContainer(parentSubItems, node).SubItems;
            foreach (XmlNode childNode in node.ChildNodes)
            {
                ItemXml.ReadControl(subItems, childNode);
            }
        }

        private static ItemContainer CreateContainer(SubItemsCollection parentSubItems, XmlNode node)
        {
            ItemContainer container = DemandComponent<ItemContainer>(parentSubItems, node);
            string isGroup = ItemXml.ReadAttribute(node, "isGroup");
            // Only a value matching "true" sets a group break; any other value clears it.
            container.BeginGroup = ItemXml.EqualNames(isGroup, "true");
            int itemSpacing = ItemXml.ReadSizeAttribute(node, "itemSpacing", -1);
            // Negative results, including the -1 returned when no size is given, fall back to a
            // spacing of 1. By contrast, itemSpacing="0" stays 0.
            container.ItemSpacing = (itemSpacing >= 0) ? itemSpacing : 1;
            string verticalAlign = ItemXml.ReadAttribute(node, "verticalAlign");
            if (!string.IsNullOrEmpty(verticalAlign))
            {
                // Each alignment is matched against the enum member names; unrecognised values
                // leave the container's current alignment.
                if (ItemXml.EqualNames(verticalAlign, eVerticalItemsAlignment.Middle))
                {
                    container.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
                }
                else if (ItemXml.EqualNames(verticalAlign, eVerticalItemsAlignment.Bottom))
                {
                    container.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
                }
                else if (ItemXml.EqualNames(verticalAlign, eVerticalItemsAlignment.Top))
                {
                    container.VerticalItemAlignment = eVerticalItemsAlignment.Top;
                }
            }
            string horizontalAlign = ItemXml.ReadAttribute(node, "horizontalAlign");
            if (!string.IsNullOrEmpty(horizontalAlign))
            {
                if (ItemXml.EqualNames(horizontalAlign, eHorizontalItemsAlignment.Center))
                {
                    container.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
                }
                else if (ItemXml.EqualNames(horizontalAlign, eHorizontalItemsAlignment.Left))
                {
                    container.HorizontalItemAlignment = eHorizontalItemsAlignment.Left;
                }
                else if (ItemXml.EqualNames(horizontalAlign, eHorizontalItemsAlignment.Right))
                {
                    container.HorizontalItemAlignment = eHorizontalItemsAlignment.Right;
                }
            }
            string layoutOrientation = ItemXml.ReadAttribute(node, "layoutOrientation");
            if (!string.IsNullOrEmpty(layoutOrientation))
            {
                // Orientation accepts only the Vertical or Horizontal names; anything else keeps
                // the existing orientation.
                if (ItemXml.EqualNames(layoutOrientation, eOrientation.Vertical))
                {
                    container.LayoutOrientation = eOrientation.Vertical;
                }
                else if (ItemXml.EqualNames(layoutOrientation, eOrientation.Horizontal))
                {
                    container.LayoutOrientation = eOrientation.Horizontal;
                }
            }
            // When resizeItemsToFit is absent, the container keeps its current setting.
            container.ResizeItemsToFit = ItemXml.ReadBooleanAttribute(node, "resizeItemsToFit", container.ResizeItemsToFit);
            Color? backColor = ItemXml.ReadColorAttribute(node, "backColor");
            // The background colour is applied only when the attribute yields a colour.
            if (backColor.HasValue)
            {
                container.BackgroundStyle.BackColor = backColor.Value;
            }
            int width = ItemXml.ReadSizeAttribute(node, "minimumWidth", -1);
            int height = ItemXml.ReadSizeAttribute(node, "minimumHeight", -1);
            // Either dimension alone is enough, and the other becomes 0. Example: minimumWidth=40
            // with no height gives Size(40, 0). If neither value is positive, MinimumSize is left
            // unchanged.
            if ((width > 0) || (height > 0))
            {
                container.MinimumSize = new Size((width > 0) ? width : 0, (height > 0) ? height : 0);
            }
            return container;
        }

        public void Write(XmlWriter writer, System.ComponentModel.IComponent component)
        {
            ItemContainer container = (ItemContainer) component;
            using (new XmlWriteElement(writer, "container"))
            {
                writer.WriteAttributeString("id", container.Name);
                // Enum and boolean values are written lower-cased, for example "vertical" or
                // "true". The "true" written for isGroup is the value that Read compares against.
                writer.WriteAttributeString("layoutOrientation", container.LayoutOrientation.ToString().ToLower());
                writer.WriteAttributeString("isGroup", container.BeginGroup.ToString().ToLower());
                writer.WriteAttributeString("verticalAlign", container.VerticalItemAlignment.ToString().ToLower());
                writer.WriteAttributeString("horizontalAlign", container.HorizontalItemAlignment.ToString().ToLower());
                writer.WriteAttributeString("resizeItemsToFit", container.ResizeItemsToFit.ToString().ToLower());
                // A spacing of 1 is omitted because Read falls back to 1 when itemSpacing is
                // missing, so the value survives a round trip.
                if (container.ItemSpacing != 1)
                {
                    writer.WriteAttributeString("itemSpacing", container.ItemSpacing.ToString().ToLower());
                }
                foreach (BaseItem item in container.SubItems)
                {
                    ItemXml.WriteControl(writer, item);
                }
            }
        }
    }
}
