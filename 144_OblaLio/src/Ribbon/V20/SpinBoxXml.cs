/*
 * Builds a numeric spin box for the ribbon: a DoubleInput with up/down buttons, hosted inside an
 * AutoSizeControlContainerItem obtained from DemandComponent. Create sets size, anchoring, range,
 * increment and display format, then starts the value at the minimum. Customizing is read onto the
 * container, while command attributes go to the DoubleInput. Write handles only DoubleInput
 * components and emits a "spinBox" element with id, size and command attributes.
 */
using System.Xml;
using System.Drawing;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using System.ComponentModel;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V20
{
    using IComponent = System.ComponentModel.IComponent;
    public class SpinBoxXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            Create(parentSubItems, node);
        }

        private static void Create(SubItemsCollection parentSubItems, XmlNode node)
        {
            AutoSizeControlContainerItem container = DemandComponent<AutoSizeControlContainerItem>(parentSubItems, node);
            DoubleInput spinBox = new DoubleInput() 
            {
                ShowUpDown = true, 
                AllowEmptyState = false, 
                AutoOverwrite = true, 
                DisplayFormat = "F0"
            };
            container.Control = spinBox;

            int width = ReadSizeAttribute(node, "width", -1);
            int height = ReadSizeAttribute(node, "height", -1);
            if (width > 0 || height > 0)
            {
                // Either dimension alone is enough. For example, width="80" with no height gives a
                // box 80 wide at the control's current height.
                spinBox.Size = new Size(width > 0 ? width : spinBox.Width, height > 0 ? height : spinBox.Height);
            }
            container.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);
            if (width > 0)
            {
                container.PreferredWidth = width;
            }

            // When a double attribute comes back without a value, the DoubleInput keeps its own
            // limit or increment.
            double? minimum = ReadDoubleAttribute(node, "minimumValue");
            if (minimum.HasValue)
            {
                spinBox.MinValue = minimum.Value;
            }

            double? maximum = ReadDoubleAttribute(node, "maximumValue");
            if (maximum.HasValue)
            {
                spinBox.MaxValue = maximum.Value;
            }

            double? increment = ReadDoubleAttribute(node, "increment");
            if (increment.HasValue)
            {
                spinBox.Increment = increment.Value;
            }

            int decimalPlaces = ReadIntegerAttribute(node, "decimalPlaces");
            if (decimalPlaces != -1)
            {
                // decimalPlaces="2" yields the format "F2", so 3.14159 displays as 3.14. A result
                // of -1 is taken as not set and keeps "F0".
                spinBox.DisplayFormat = string.Format("F{0}", decimalPlaces);
            }

            // Set after MinValue is assigned, so the initial value is the configured minimum.
            spinBox.Value = spinBox.MinValue;

            ReadCanCustomizeAttribute(node, container);
            // Commands bind to the DoubleInput itself rather than the container, which matches
            // Write expecting a DoubleInput.
            ReadCommandAttributes(node, spinBox);
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            if (component is DoubleInput)
            {
                DoubleInput spinBox = component as DoubleInput;
                using (new XmlWriteElement(writer, "spinBox"))
                {
                    writer.WriteAttributeString("id", spinBox.Name);
                    writer.WriteAttributeString("width", spinBox.Size.Width.ToString());
                    writer.WriteAttributeString("height", spinBox.Size.Height.ToString());
                    WriteCommandAttributes(writer, spinBox);
                }
            }
        }
    }
}
