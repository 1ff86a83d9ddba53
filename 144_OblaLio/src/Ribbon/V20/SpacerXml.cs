/*
 * Reads a spacer as a LabelItem that does not start a group. Its width defaults to 3, is clamped
 * to at least 1 and is also applied as its height, so an absent width gives a 3 by 3 item.
 */
using System;
using System.Xml;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V20
{
    public class SpacerXml : ItemXml
    {
        private const int minWidth = 1;
        private const int defaultWidth = 3;

        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            Create(parentSubItems, node);
        }

        private static LabelItem Create(SubItemsCollection parentSubItems, XmlNode node)
        {
            LabelItem spacerItem = DemandComponent<LabelItem>(parentSubItems, node);
            spacerItem.BeginGroup = false;
            int width = Math.Max(minWidth, ReadSizeAttribute(node, "width", defaultWidth));

            spacerItem.Width = width;
            spacerItem.Height = width;
            return spacerItem;
        }
    }
}
