namespace OblaLio.Ribbon.V19
{
    using System.Xml;
    using DevComponents.DotNetBar;

    /// <summary>
    /// Read and write a spacer from/to XML.
    /// Spacers can be inserted into the user interface to create blank areas.
    /// </summary>
    /// <example>
    /// An example of how to use a spacer to create spacing in a user interface is as follows:
    /// <code source="..\XmlFiles\SpacerExample.xml" language="xml">
    /// </code>
    /// </example>
    /// <argument name="typeName">
    /// Name of this item type in the ribbon schema: <c>spacer</c>
    /// </argument>
    /// <argument name="id">
    /// Unique ID of this item
    /// </argument>
    /// <argument name="width">Width in pixels of this item - defaults to 3</argument>
    /// <category>Ribbon</category>
    public class SpacerXml : ItemXml
    {
        private const int minWidth = 1;

        private const int defaultWidth = 3;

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
        /// Creates the Label used as a <c>spacer</c>.
        /// </summary>
        /// <param name="parentSubItems">Parent element</param>
        /// <param name="node">XML element</param>
        /// <returns>
        /// The created Label.
        /// </returns>
        private static LabelItem Create(SubItemsCollection parentSubItems, XmlNode node)
        {
            // The spacer is a LabelItem with no group line, so it only takes up space.
            var item = DemandComponent<LabelItem>(parentSubItems, node);

            item.BeginGroup = false;
            // Width is clamped to at least minWidth and defaults to 3 when absent; for example
            // width 0 becomes 1. It also sets the height.
            var width = System.Math.Max(minWidth, ReadSizeAttribute(node, "width", defaultWidth));
            item.Width = width;
            item.Height = width;

            return item;
        }
    }
}
