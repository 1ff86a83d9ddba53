namespace OblaLio.Ribbon.V17
{
    using System;
    using System.Xml;

    using DevComponents.DotNetBar;

    public class SpacerXml : ItemXml
    {
        const int minWidth = 1;
        const int defaultWidth = 3;

        /// <summary>
        /// ItemXml implementation
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            Create(parentSubItems, node);
        }

        /// <summary>
        /// A spacer is a square LabelItem that does not begin a group. Width defaults to 3, and
        /// values below 1 become 1.
        /// </summary>
        private static LabelItem Create(SubItemsCollection parentSubItems, XmlNode node)
        {
            LabelItem label = DemandComponent<LabelItem>(parentSubItems, node);
            label.BeginGroup = false;
            int width = Math.Max(1, ReadSizeAttribute(node, "width", defaultWidth));
            label.Width = width;
            label.Height = width;
            return label;
        }
    }
}
