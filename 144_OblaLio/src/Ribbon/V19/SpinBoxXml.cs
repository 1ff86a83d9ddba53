namespace OblaLio.Ribbon.V19
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Xml;
    using DevComponents.DotNetBar;
    using DevComponents.Editors;

    /// <summary>
    /// Read and write a spin box from/to XML.
    /// Spin boxes display a single number and provide different ways to change the value including
    /// a clickable up/down arrow adjacent to the text box, the cursor up/down arrows when the
    /// text
    /// box has focus, or directly entering a number.
    /// </summary>
    /// <example>
    /// An example of how to use a spin box is as follows:
    /// <code source="..\XmlFiles\SpinBoxExample.xml" language="xml">
    /// </code>
    /// </example>
    /// <argument name="typeName">
    /// Name of this item type in the ribbon schema: <c>spinBox</c>
    /// </argument>
    /// <argument name="id">
    /// Unique ID of this item
    /// </argument>
    /// <argument name="width">Width in pixels of the control</argument>
    /// <argument name="height">Height in pixels of the control</argument>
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
    public class SpinBoxXml : ItemXml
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
        /// Creates the spin box.
        /// </summary>
        /// <param name="parentSubItems">Parent element</param>
        /// <param name="node">XML element</param>
        private static void Create(SubItemsCollection parentSubItems, XmlNode node)
        {
            var containerItem = DemandComponent<AutoSizeControlContainerItem>(parentSubItems, node);

            // The input always shows arrows, never allows an empty value and overwrites on entry;
            // the default format "F0" shows whole numbers.
            var numInput = new DoubleInput();
            numInput.ShowUpDown = true;
            numInput.AllowEmptyState = false;
            numInput.AutoOverwrite = true;
            numInput.DisplayFormat = "F0";
            containerItem.Control = numInput;

            var width = ReadSizeAttribute(node, "width", -1);
            var height = ReadSizeAttribute(node, "height", -1);
            // When only one dimension is given, the other keeps the control's size.
            if (width > 0 || height > 0)
            {
                numInput.Size = new Size(width > 0 ? width : numInput.Width, height > 0 ? height : numInput.Height);
            }

            containerItem.AnchorRight = ReadBooleanAttribute(node, "anchorRight");
            if (width > 0)
            {
                // the preferredWidth gets used in the layout if it's set
                containerItem.PreferredWidth = width;
            }

            var minimumValue = ReadDoubleAttribute(node, "minimumValue");
            if (minimumValue != null)
            {
                numInput.MinValue = minimumValue.Value;
            }

            var maximumValue = ReadDoubleAttribute(node, "maximumValue");
            if (maximumValue != null)
            {
                numInput.MaxValue = maximumValue.Value;
            }

            var increment = ReadDoubleAttribute(node, "increment");
            if (increment != null)
            {
                numInput.Increment = increment.Value;
            }

            // -1 from ReadIntegerAttribute means decimalPlaces is absent; for example 2 gives
            // format "F2", which displays 3.14.
            var decimalPlaces = ReadIntegerAttribute(node, "decimalPlaces");
            if (decimalPlaces != -1)
            {
                numInput.DisplayFormat = string.Format("F{0}", decimalPlaces);
            }

            // Runs after the limits are applied so the starting value is the configured minimum.
            numInput.Value = numInput.MinValue;

            ReadCanCustomizeAttribute(node, containerItem);
            // The command binds to the DoubleInput, not to the container item.
            ReadCommandAttributes(node, numInput);
        }

        /// <summary>
        /// Writes this item as XML.
        /// </summary>
        /// <param name="writer">XML stream</param>
        /// <param name="component">Item to be saved</param>
        public void Write(XmlWriter writer, IComponent component)
        {
            // Only a DoubleInput is written, under element name "spinBox"; any other component
            // writes nothing.
            var item = component as DoubleInput;
            if (item != null)
            {
                using (new XmlWriteElement(writer, "spinBox"))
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
