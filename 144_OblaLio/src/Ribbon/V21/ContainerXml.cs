/*
 * Reads a layout container item and its child controls from XML, and writes it back. Read first
 * builds and configures the container from its attributes. It then hands each child element to
 * ReadControl with the container's SubItems as the target, so nested controls land inside it.
 * Write mirrors this by emitting the container element and calling WriteControl for every sub-item
 * within it. The shared defaultItemSpacing keeps the two directions consistent: Write omits
 * itemSpacing when it equals the default, and Read restores the default when the attribute is
 * missing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V21
{
    using IComponent = System.ComponentModel.IComponent;
    /// <summary>
    /// Serialization for containers
    /// </summary>
    public class ContainerXml : ItemXml
    {
        /// <summary>
        /// Spacing used when itemSpacing is absent or negative on read; it is also the value Write
        /// leaves out of the XML.
        /// </summary>
        private const int defaultItemSpacing = 1;

        /// <summary>
        /// Read items from an Xml element for a group.
        /// </summary>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            // Create container item
            var container = CreateContainer(parentSubItems, node);

            // Add controls to items collection
            var subItems = container.SubItems;
            foreach (XmlNode childNode in node.ChildNodes)
            {
                // Controls do not always create an item
                ReadControl(subItems, childNode);
            }
        }

        /// <summary>
        /// Each optional attribute is applied only when it is present and recognised, so an unknown
        /// alignment or orientation name leaves the container's existing setting in place.
        /// </summary>
        private static ItemContainer CreateContainer(SubItemsCollection parentSubItems, XmlNode node)
        {
            var container = DemandComponent<ItemContainer>(parentSubItems, node);

            var isGroup = ReadAttribute(node, "isGroup");
            // BeginGroup is set only when isGroup equals "true" under EqualNames; any other value,
            // or a missing attribute, clears it.
            container.BeginGroup = EqualNames(isGroup, "true");
            var itemSpacing = ReadSizeAttribute(node, "itemSpacing", -1);
            // Zero counts as explicit spacing: itemSpacing="0" gives 0, while a missing attribute
            // arrives as -1 and falls back to 1.
            container.ItemSpacing = itemSpacing >= 0 ? itemSpacing : defaultItemSpacing;
            var verticalAlign = ReadAttribute(node, "verticalAlign");
            if (!string.IsNullOrEmpty(verticalAlign))
            {
                // The attribute text is compared against each enum member through EqualNames; if
                // none matches, VerticalItemAlignment is left unchanged.
                if (EqualNames(verticalAlign, eVerticalItemsAlignment.Bottom))
                {
                    container.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
                }
                else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Middle))
                {
                    container.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
                }
                else if (EqualNames(verticalAlign, eVerticalItemsAlignment.Top))
                {
                    container.VerticalItemAlignment = eVerticalItemsAlignment.Top;
                }
            }
            var horizontalAlign = ReadAttribute(node, "horizontalAlign");
            if (!string.IsNullOrEmpty(horizontalAlign))
            {
                if (EqualNames(horizontalAlign, eHorizontalItemsAlignment.Right))
                {
                    container.HorizontalItemAlignment = eHorizontalItemsAlignment.Right;
                }
                else if (EqualNames(horizontalAlign, eHorizontalItemsAlignment.Center))
                {
                    container.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
                }
                else if (EqualNames(horizontalAlign, eHorizontalItemsAlignment.Left))
                {
                    container.HorizontalItemAlignment = eHorizontalItemsAlignment.Left;
                }
            }
            var layoutOrientation = ReadAttribute(node, "layoutOrientation");
            if (!string.IsNullOrEmpty(layoutOrientation))
            {
                if (EqualNames(layoutOrientation, eOrientation.Horizontal))
                {
                    container.LayoutOrientation = eOrientation.Horizontal;
                }
                else if (EqualNames(layoutOrientation, eOrientation.Vertical))
                {
                    container.LayoutOrientation = eOrientation.Vertical;
                }
            }
            // The container's current value is the fallback, so a missing attribute does not
            // change it.
            container.ResizeItemsToFit = ReadBooleanAttribute(node, "resizeItemsToFit", container.ResizeItemsToFit);

            var backColor = ReadColorAttribute(node, "backColor");
            // A null result means no backColor was obtained, and the background is left alone.
            if (backColor != null)
            {
                container.BackgroundStyle.BackColor = (Color)backColor;
            }

            var minimumWidth = ReadSizeAttribute(node, "minimumWidth", -1);
            var minimumHeight = ReadSizeAttribute(node, "minimumHeight", -1);
            // A minimum size is set when either dimension is positive, and the other becomes 0, so
            // minimumWidth="40" alone gives Size(40, 0).
            if (minimumWidth > 0 || minimumHeight > 0)
            {
                container.MinimumSize = new Size(minimumWidth > 0 ? minimumWidth : 0, minimumHeight > 0 ? minimumHeight : 0);
            }

            return container;
        }

        /// <summary>
        /// Write a container to Xml.
        /// </summary>
        public void Write(XmlWriter writer, IComponent component)
        {
            // This is a direct cast, so a component that is not an ItemContainer throws
            // InvalidCastException.
            var container = (ItemContainer)component;
            using (new XmlWriteElement(writer, "container"))
            {
                writer.WriteAttributeString("id", container.Name);
                // Enum and boolean values are written in lowercase, for example "horizontal" and
                // "true"; "true" is the isGroup text Read tests for.
                writer.WriteAttributeString("layoutOrientation", container.LayoutOrientation.ToString().ToLower());
                writer.WriteAttributeString("isGroup", container.BeginGroup.ToString().ToLower());
                writer.WriteAttributeString("verticalAlign", container.VerticalItemAlignment.ToString().ToLower());
                if (container.ItemSpacing != defaultItemSpacing)
                {
                    writer.WriteAttributeString("itemSpacing", container.ItemSpacing.ToString().ToLower());
                }

                // Children are written in SubItems order inside the container element, so they
                // nest under it as they do on read.
                foreach (BaseItem subItem in container.SubItems)
                {
                    WriteControl(writer, subItem);
                }
            }
        }
    }
}
