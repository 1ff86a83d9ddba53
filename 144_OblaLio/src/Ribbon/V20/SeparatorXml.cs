/*
 * Reads a separator as a LabelItem with BeginGroup set, so it starts a new item group. Its width
 * comes from the width attribute, defaults to 1, is never below 1 and is also used as its height.
 */
using System;
using System.Xml;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V20
{
    public class SeparatorXml : ItemXml
    {
        private const int minWidth = 1;
        private const int defaultWidth = 1;

        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            Create(parentSubItems, node);
        }

        private static LabelItem Create(SubItemsCollection parentSubItems, XmlNode node)
        {
            LabelItem separatorItem = DemandComponent<LabelItem>(parentSubItems, node);
            separatorItem.BeginGroup = true;
            // For example, width="0" gives Math.Max(1, 0) = 1, and width="4" gives a 4 by 4 item.
            int width = Math.Max(minWidth, ReadSizeAttribute(node, "width", defaultWidth));

            separatorItem.Width = width;
            separatorItem.Height = width;
            return separatorItem;
        }
    }
}
