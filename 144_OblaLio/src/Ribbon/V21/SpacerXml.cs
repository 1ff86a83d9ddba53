/*
 * Reads a spacer from XML as a label item that does not begin a group. The item is a square whose
 * side is the width attribute, 3 by default and never below 1.
 */
using System;
using System.Xml;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V21
{
    /// <summary>
    /// Serialization for spacers.
    /// </summary>
    public class SpacerXml : ItemXml
    {
        private const int minWidth = 1;
        private const int defaultWidth = 3;

        /// <summary>
        /// Read items from an Xml element for a group.
        /// </summary>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            Create(parentSubItems, node);
        }

        private static LabelItem Create(SubItemsCollection parentSubItems, XmlNode node)
        {
            var spacer = DemandComponent<LabelItem>(parentSubItems, node);
            spacer.BeginGroup = false;
            // A width of 0 or less becomes 1; with no width attribute the spacer is 3 by 3.
            int width = Math.Max(minWidth, ReadSizeAttribute(node, "width", defaultWidth));
            spacer.Width = width;
            spacer.Height = width;
            return spacer;
        }
    }
}
