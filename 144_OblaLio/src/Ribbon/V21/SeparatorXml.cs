/*
 * Reads a separator from XML as a label item that begins a new group. The item is a square whose
 * side is the width attribute, 1 by default and never below 1.
 */
using System;
using System.Xml;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V21
{
    /// <summary>
    /// Serialization for separators.
    /// </summary>
    public class SeparatorXml : ItemXml
    {
        private const int minWidth = 1;
        private const int defaultWidth = 1;

        /// <summary>
        /// Read items from an Xml element for a group.
        /// </summary>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            Create(parentSubItems, node);
        }

        private static LabelItem Create(SubItemsCollection parentSubItems, XmlNode node)
        {
            var separator = DemandComponent<LabelItem>(parentSubItems, node);
            separator.BeginGroup = true;
            // A width of 0 or less is raised to 1; width="4" gives a 4 by 4 item.
            int width = Math.Max(minWidth, ReadSizeAttribute(node, "width", defaultWidth));
            separator.Width = width;
            separator.Height = width;
            return separator;
        }
    }
}
