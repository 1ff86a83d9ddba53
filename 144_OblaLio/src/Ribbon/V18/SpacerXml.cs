/*
 * Reads a spacer as a LabelItem that does not start a group. Its square size comes from the width
 * attribute, with a default of 3 pixels and a floor of 1.
 */
using System;
using DevComponents.DotNetBar;
using System.Xml;

using System.Windows.Forms;

namespace OblaLio.Ribbon.V18
{
    public class SpacerXml : ItemXml
    {
        private const int minWidth = 1;
        private const int defaultWidth = 3;
        public void Read(SubItemsCollection parentSubItems, System.Xml.XmlNode node)
        {
            Create(parentSubItems, node);
        }
        private static LabelItem Create(SubItemsCollection parentSubItems, System.Xml.XmlNode node)
        {
            LabelItem label = DemandComponent<LabelItem>(parentSubItems, node);

            // SeparatorXml sets BeginGroup true; a spacer keeps the item in the current group.
            label.BeginGroup = false;
            // With no width the spacer is 3 by 3; a read width of 0 becomes 1 by 1.
            int width = Math.Max(minWidth, ReadSizeAttribute(node, "width", defaultWidth));
            label.Width = width;
            label.Height = width;
            return label;
        }
    }
}
