/*
 * Reads a separator as a LabelItem that starts a new group and is square, with its side taken from
 * the width attribute.
 */
using System;
using System.Xml;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V14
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
            LabelItem separator = DemandComponent<LabelItem>(parentSubItems, node);
            separator.BeginGroup = true;
            // For example, width="4" gives a 4 by 4 item, and no width gives the default of 1 by
            // 1. Any value below 1 is raised to 1 by Math.Max.
            int width = Math.Max(minWidth, ReadSizeAttribute(node, "width", defaultWidth));
            separator.Width = separator.Height = width;

            return separator;
        }
    }
}
