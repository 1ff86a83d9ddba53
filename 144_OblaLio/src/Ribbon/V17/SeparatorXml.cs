/*
 * Turns a separator element into a LabelItem that starts a new group. The item is sized as a
 * square from the width attribute, which defaults to 1 and is never below 1.
 */
namespace OblaLio.Ribbon.V17
{
    using System;
    using System.Xml;

    using DevComponents.DotNetBar;

    public class SeparatorXml : ItemXml
    {
        const int minWidth = 1;
        const int defaultWidth = 1;

        /// <summary>
        /// ItemXml implementation
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            Create(parentSubItems, node);
        }

        private static LabelItem Create(SubItemsCollection parentSubItems, XmlNode node)
        {
            LabelItem label = DemandComponent<LabelItem>(parentSubItems, node);
            label.BeginGroup = true;
            // Math.Max raises zero or negative widths to 1. For example, width 0 or -5 gives a 1
            // by 1 item, while width 4 gives 4 by 4.
            int width = Math.Max(1, ReadSizeAttribute(node, "width", defaultWidth));
            label.Width = width;
            label.Height = width;
            return label;
        }
    }
}
