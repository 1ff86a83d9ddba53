namespace OblaLio.Ribbon.V19
{
    using System.ComponentModel;
    using System.Xml;
    using DevComponents.DotNetBar;

#pragma warning disable 1574 // because see cref can't refer to System.Windows.Forms.RadioButton
    /// <summary>
    /// Read and write a radio button from/to XML.
    /// Radio buttons provide an on/off state.
    /// Grouping is inferred by adjacency.  To create a group of mutually exclusive radio buttons, 
    /// place them together in a single container.
    /// To use separate radio buttons which are mutually exclusive, the command user code is responsible
    /// for resetting the state of the adjacent button to false.
    /// </summary>
    /// <remarks>
    /// There is no corresponding standard Windows control, although a WinForms radio button behaves similarly.
    /// </remarks>
    /// <example>
    /// An example of how to use a radio button is as follows:
    /// <code source="..\XmlFiles\RadioButtonExample.xml" language="xml">
    /// </code>
    /// </example>
    /// <argument name="typeName">
    /// Name of this item type in the ribbon schema: <c>radioButton</c>
    /// </argument>
    /// <argument name="id">
    /// Unique ID of this item
    /// </argument>
    /// <argument name="text">
    /// Text to display to the right of the widget - it must always be set, and it can be empty
    /// </argument>
    /// <category>Ribbon</category>
#pragma warning restore 1574
    public class RadioButtonXml : ItemXml
    {
        /// <summary>
        /// Reads this item from XML.
        /// </summary>
        /// <param name="parentSubItems">Parent element</param>
        /// <param name="node">XML element</param>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            CreateRadioButton(parentSubItems, node);
        }

        /// <summary>
        /// Creates the radio button - the grouping is inferred by adjacency.
        /// No other grouping is required.
        /// </summary>
        /// <param name="parentSubItems">Parent element</param>
        /// <param name="node">XML element</param>
        /// <returns>
        /// The created radio button.
        /// </returns>
        private static CheckBoxItem CreateRadioButton(SubItemsCollection parentSubItems, XmlNode node)
        {
            var checkBoxItem = DemandComponent<CheckBoxItem>(parentSubItems, node);
            // A CheckBoxItem drawn as a radio button; grouping comes from adjacent items in the
            // same container.
            checkBoxItem.CheckBoxStyle = eCheckBoxStyle.RadioButton;

            ReadCanCustomizeAttribute(node, checkBoxItem);
            ReadCommandAttributes(node, checkBoxItem);
            return checkBoxItem;
        }

        /// <summary>
        /// Writes this item as XML.
        /// </summary>
        /// <param name="writer">XML stream</param>
        /// <param name="component">Item to be saved</param>
        public void Write(XmlWriter writer, IComponent component)
        {
            // The cast is unchecked: a component that is not a CheckBoxItem gives null and fails
            // when its Name is read.
            var item = component as CheckBoxItem;
            using (new XmlWriteElement(writer, "radioButton"))
            {
                writer.WriteAttributeString("id", item.Name);
                // text is always written, even when empty.
                writer.WriteAttributeString("text", item.Text);
                WriteCommandAttributes(writer, item);
            }
        }
    }
}
