using System;
using System.Xml;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V14
{
    /// <summary>
    /// A spacer is a square label item that does not start a group.
    /// </summary>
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
            LabelItem spacer = DemandComponent<LabelItem>(parentSubItems, node);
            spacer.BeginGroup = false;
            // A width below 1 is raised to 1; with no width it is 3 by 3.
            int width = Math.Max(minWidth, ReadSizeAttribute(node, "width", defaultWidth));
            spacer.Width = spacer.Height = width;

            return spacer;
        }
    }
}
