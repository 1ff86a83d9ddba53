namespace OblaLio.Ribbon.V19
{
    using System.ComponentModel;
    using System.Xml;
    using DevComponents.DotNetBar;

    /// <summary>
    /// Read and write a control container from/to XML.
    /// Control containers provide arbitrary space on the user interface to contain embedded
    /// controls, which are read from the child elements of the container.
    /// </summary>
    /// <example>
    /// An example of how to use a control container is as follows:
    /// <code source="..\XmlFiles\ControlContainerExample.xml" language="xml">
    /// </code>
    /// </example>
    /// <argument name="typeName">
    /// Name of this item type in the ribbon schema: <c>controlContainer</c>
    /// </argument>
    /// <argument name="id">
    /// Unique ID of this item
    /// </argument>
    /// <category>Ribbon</category>
    public class ControlContainerXml : ItemXml
    {
        /// <summary>
        /// Reads this item from XML.
        /// </summary>
        /// <param name="parentSubItems">Parent element</param>
        /// <param name="node">XML element</param>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            // Children of the element are read into the new container's SubItems in document
            // order.
            var parentContainerSubItems = CreateControlContainerItem(parentSubItems, node).
                SubItems;
            foreach (XmlNode childNode in node.ChildNodes)
            {
                ReadControl(parentContainerSubItems, childNode);
            }
        }

        /// <summary>
        /// Creates the control container item.
        /// </summary>
        /// <param name="parentSubItems">Parent element</param>
        /// <param name="node">XML element</param>
        /// <returns>
        /// The control container item.
        /// </returns>
        private static ControlContainerItem CreateControlContainerItem(
            SubItemsCollection parentSubItems, XmlNode node)
        {
            var control = DemandComponent<ControlContainerItem>(parentSubItems, node);
            // Item resize and stretch are always enabled, and end users can never customise the
            // container.
            control.AllowItemResize = true;
            control.CanCustomize = false;
            control.Stretch = true;
            return control;
        }

        /// <summary>
        /// Writes this item as XML.
        /// </summary>
        /// <param name="writer">XML stream</param>
        /// <param name="component">Item to be saved</param>
        public void Write(XmlWriter writer, IComponent component)
        {
            var item = (ControlContainerItem)component;
            using (new XmlWriteElement(writer, "controlContainer"))
            {
                // Only the id is written; child elements are not saved.
                writer.WriteAttributeString("id", item.Name);
            }
        }
    }
}
