/*
 * Reads a separator as a LabelItem that starts a new group. Its square size comes from the width
 * attribute, defaults to 1 pixel and never drops below 1.
 */
using System;
using DevComponents.DotNetBar;
using System.Xml;

using System.Windows.Forms;

namespace OblaLio.Ribbon.V18
{
    public class SeparatorXml: ItemXml
    {
        private const int minWidth = 1;
        private const int defaultWidth = 1;

        public void Read(SubItemsCollection parentSubItems, System.Xml.XmlNode node)
        {
            Create(parentSubItems, node);
        }

        private static LabelItem Create(SubItemsCollection parentSubItems, System.Xml.XmlNode node)
        {
            LabelItem label = DemandComponent<LabelItem>(parentSubItems, node);
            label.BeginGroup = true;
            // Math.Max clamps the read width, so 0 or -5 gives a 1 by 1 item while 4 gives 4 by 4.
            int width = Math.Max(minWidth, ReadSizeAttribute(node, "width", defaultWidth));
            label.Width = width;
            label.Height = width;
            return label;
        }
    }
}
