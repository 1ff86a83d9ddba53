namespace OblaLio.Ribbon.V19
{
    using System.Xml;
    using DevComponents.DotNetBar;

    /// <summary>
    /// Read and write a separator from/to XML.
    /// Separators can be inserted into the user interface to create blank areas in which to group
    /// controls.
    /// Separators have a visible line separator if the item is adjacent to another group.
    /// </summary>
    /// <example>
    /// An example of how to use a separator to create spacing in a user interface is as follows:
    /// <code source="..\XmlFiles\SeparatorExample.xml" language="xml">
    /// </code>
    /// </example>
    /// <argument name="typeName">
    /// Name of this item type in the ribbon schema: <c>separator</c>
    /// </argument>
    /// <argument name="id">
    /// Unique ID of this item
    /// </argument>
    /// <argument name="width">Width in pixels of this item</argument>
    /// <category>Ribbon</category>
    public class SeparatorXml : ItemXml
    {
        private const int minWidth = 1;

        private const int defaultWidth = 1;

        /// <summary>
        /// Reads this item from XML.
        /// </summary>
        /// <param name="parentSubItems">Parent element</param>
        /// <param name="node">XML element</param>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            Create(parentSubItems, node);
        }

        /// <summary>
        /// Creates the Label used as a separator.
        /// </summary>
        /// <param name="parentSubItems">Parent element</param>
        /// <param name="node">XML element</param>
        /// <returns>
        /// The created Label.
        /// </returns>
        private static LabelItem Create(SubItemsCollection parentSubItems, XmlNode node)
        {
            // The separator is a LabelItem whose BeginGroup draws the separator line before it.
            var item = DemandComponent<LabelItem>(parentSubItems, node);

            item.BeginGroup = true;
            // Width is clamped to at least minWidth; for example width 0 or -5 becomes 1. The same
            // value is used as the height.
            var width = System.Math.Max(minWidth, ReadSizeAttribute(node, "width", defaultWidth));
            item.Width = width;
            item.Height = width;

            return item;
        }
    }
}
