/*
 * Builds numeric spin boxes from XML and writes them back. Create obtains an
 * AutoSizeControlContainerItem for the node and hosts a new DoubleInput in it, with up/down
 * buttons and whole-number display. It then applies size, anchoring, range, increment and decimal
 * places, and sets the value to the minimum. Write emits a spinBox element with size and command
 * attributes.
 */
namespace OblaLio.Ribbon.V17
{
    using System.ComponentModel;
    using System.Xml;

    using DevComponents.DotNetBar;
    using DevComponents.Editors;

    /// <summary>
    /// SpinBox
    /// </summary>
    public class SpinBoxXml : ItemXml
    {
        /// <summary>
        /// ItemXml implementation
        /// </summary>
        /// <param name="parentSubItems"></param>
        /// <param name="node"></param>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            Create(parentSubItems, node);
        }

        private static void Create(SubItemsCollection parentSubItems, XmlNode node)
        {
            AutoSizeControlContainerItem itemContainer = DemandComponent<AutoSizeControlContainerItem>(parentSubItems, node);
            // A new DoubleInput is created on every read and assigned as the container's control.
            DoubleInput spinBox = new DoubleInput();
            spinBox.ShowUpDown = true;
            spinBox.AllowEmptyState = false;
            spinBox.AutoOverwrite = true;
            // "F0" shows no decimal places unless a decimalPlaces attribute overrides it below.
            spinBox.DisplayFormat = "F0";
            itemContainer.Control = spinBox;

            int width = ReadSizeAttribute(node, "width", -1);
            int height = ReadSizeAttribute(node, "height", -1);
            if (width > 0 || height > 0)
            {
                // Each dimension comes from its attribute when positive and is otherwise kept from
                // the control. For example, width 80 with no height gives 80 by the control's
                // current height.
                spinBox.Size = new System.Drawing.Size(width > 0 ? width : spinBox.Width, height > 0 ? height : spinBox.Height);
            }

            itemContainer.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);

            // Only the width feeds PreferredWidth; a height attribute alone leaves it unchanged.
            if (width > 0)
            {
                itemContainer.PreferredWidth = width;
            }

            // These results are nullable, so an absent attribute keeps the DoubleInput's own
            // limits. decimalPlaces below uses -1 instead.
            double? minimumValue = ReadDoubleAttribute(node, "minimumValue");
            if (minimumValue.HasValue)
            {
                spinBox.MinValue = minimumValue.Value;
            }

            double? maximumValue = ReadDoubleAttribute(node, "maximumValue");
            if (maximumValue.HasValue)
            {
                spinBox.MaxValue = maximumValue.Value;
            }

            double? increment = ReadDoubleAttribute(node, "increment");
            if (increment.HasValue)
            {
                spinBox.Increment = increment.Value;
            }

            int decimalPlaces = ReadIntegerAttribute(node, "decimalPlaces");
            if (decimalPlaces != -1)
            {
                // For example, decimalPlaces 2 gives "F2", which shows values such as 1.50. A
                // result of -1 keeps "F0".
                spinBox.DisplayFormat = string.Format("F{0}", decimalPlaces);
            }

            // This is set after MinValue and MaxValue, so the box starts at the configured
            // minimum.
            spinBox.Value = spinBox.MinValue;

            ReadCanCustomizeAttribute(node, itemContainer);
            // Command attributes go to the DoubleInput itself, while the customization attribute
            // goes to its container.
            ReadCommandAttributes(node, spinBox);
        }

        /// <summary>
        /// ItemXml implementation
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="component"></param>
        public void Write(XmlWriter writer, IComponent component)
        {
            // Only DoubleInput components produce an element. Any other component writes nothing.
            DoubleInput intInput = component as DoubleInput;
            if (intInput != null)
            {
                using (new XmlWriteElement(writer, "spinBox"))
                {
                    writer.WriteAttributeString("id", intInput.Name);
                    writer.WriteAttributeString("width", intInput.Size.Width.ToString());
                    writer.WriteAttributeString("height", intInput.Size.Height.ToString());
                    WriteCommandAttributes(writer, intInput);
                }
                return;
            }
        }
    }
}
