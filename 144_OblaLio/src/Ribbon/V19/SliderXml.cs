namespace OblaLio.Ribbon.V19
{
    using System.ComponentModel;
    using System.Xml;
    using DevComponents.DotNetBar;

    /// <summary>
    /// Read and write a slider from/to XML.
    /// Sliders allow numerical adjustment from the keyboard and drag and drop, and allow the
    /// optional
    /// display of a READ ONLY label with the current value.
    /// Sliders must be mapped to an IntValue command.
    /// </summary>
    /// <example>
    /// An example of how to use a slider is as follows:
    /// <code source="..\XmlFiles\SliderExample.xml" language="xml">
    /// </code>
    /// </example>
    /// <argument name="typeName">
    /// Name of this item type in the ribbon schema: <c>slider</c>
    /// </argument>
    /// <argument name="id">
    /// Unique ID of this item
    /// </argument>
    /// <argument name="width">
    /// Width in pixels of the control - does not make the height configurable - use a
    /// <see cref="ControlContainerXml">control container</see>
    /// to control the height
    /// </argument>
    /// <argument name="orientation">
    /// Can be either "horizontal" or "vertical" - "horizontal" is the default
    /// </argument>
    /// <argument name="labelVisible">
    /// True to display a clickable READ ONLY label with the control's current literal value - if
    /// omitted, the value will be displayed
    /// </argument>
    /// <argument name="anchorRight">
    /// If the control is in a group, true to set <c>true</c> and the control will be at the
    /// right side of its group.
    /// Set to "false" or omit otherwise.
    /// </argument>
    /// <argument name="canCustomize">
    /// True to allow the end user to adjust this control's visibility or position on the user
    /// interface, or
    /// "false" to set disallow user adjustment - defaults to true
    /// </argument>
    /// <category>Ribbon</category>
    public class SliderXml : ItemXml
    {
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
        /// Creates the slider.
        /// </summary>
        /// <param name="parentSubItems">Parent element</param>
        /// <param name="node">XML element</param>
        private static void Create(SubItemsCollection parentSubItems, XmlNode node)
        {
            // The slider is found or created under the parent.
            var slider = DemandComponent<AutoSizeSliderItem>(parentSubItems, node);

            var width = ReadSizeAttribute(node, "width", -1);
            if (width > 0)
            {
                slider.Width = width;

                // used in layout
                slider.PreferredWidth = width;
            }

            slider.AnchorRight = ReadBooleanAttribute(node, "anchorRight");

            var orientation = ReadAttribute(node, "orientation");
            if (!string.IsNullOrEmpty(orientation))
            {
                // Values other than "vertical" or "horizontal" leave the orientation unchanged.
                if (EqualNames(orientation, "vertical"))
                {
                    slider.SliderOrientation = eOrientation.Vertical;
                }
                else if (EqualNames(orientation, "horizontal"))
                {
                    slider.SliderOrientation = eOrientation.Horizontal;
                }
            }

            // labelVisible defaults to true, so the value label shows unless the XML sets false.
            slider.LabelVisible = ReadBooleanAttribute(node, "labelVisible", true);

            var minimumValue = ReadIntegerAttribute(node, "minimumValue");
            // -1 from ReadIntegerAttribute marks an absent value, so -1 itself can never be set as
            // minimum, maximum or step.
            if (minimumValue != -1)
            {
                slider.Minimum = minimumValue;
            }

            var maximumValue = ReadIntegerAttribute(node, "maximumValue");
            if (maximumValue != -1)
            {
                slider.Maximum = maximumValue;
            }

            var increment = ReadIntegerAttribute(node, "increment");
            if (increment != -1)
            {
                slider.Step = increment;
            }

            // Runs after Minimum and Maximum are set so the starting value lies at the configured
            // minimum.
            slider.Value = slider.Minimum;

            ReadCanCustomizeAttribute(node, slider);

            ReadCommandAttributes(node, slider);
        }

        /// <summary>
        /// Writes this item as XML.
        /// </summary>
        /// <param name="writer">XML stream</param>
        /// <param name="component">Item to be saved</param>
        public void Write(XmlWriter writer, IComponent component)
        {
            // Only a SliderItem writes output, under element name "slider" with id, size and
            // command.
            var item = component as SliderItem;
            if (item != null)
            {
                using (new XmlWriteElement(writer, "slider"))
                {
                    writer.WriteAttributeString("id", item.Name);
                    writer.WriteAttributeString("width", item.Size.Width.ToString());
                    writer.WriteAttributeString("height", item.Size.Height.ToString());
                    WriteCommandAttributes(writer, item);
                }

                return;
            }
        }
    }
}
