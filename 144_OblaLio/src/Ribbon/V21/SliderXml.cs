/*
 * Creates a slider item from an XML element and writes one back. Read applies width, anchoring,
 * orientation, label visibility and range attributes, then resets the value to the minimum. It
 * reads customization and binds the command last. Write handles only components that are
 * SliderItem and ignores anything else.
 */
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V21
{
    using IComponent = System.ComponentModel.IComponent;
    /// <summary>
    /// An Xml serializer for Sliders.
    /// </summary>
    public class SliderXml : ItemXml
    {
        /// <summary>
        /// Read items from an Xml element for a group.
        /// </summary>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            Create(parentSubItems, node);
        }

        private static void Create(SubItemsCollection parentSubItems, XmlNode node)
        {
            var slider = DemandComponent<AutoSizeSliderItem>(parentSubItems, node);

            var width = ReadSizeAttribute(node, "width", -1);
            // Width and PreferredWidth are set together; a missing or non-positive width leaves
            // both unchanged.
            if (width > 0)
            {
                slider.Width = width;
                slider.PreferredWidth = width;
            }
            slider.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);
            var orientation = ReadAttribute(node, "orientation");
            if (!string.IsNullOrEmpty(orientation))
            {
                // Only "vertical" and "horizontal" are recognised; any other text keeps the
                // current orientation.
                if (EqualNames(orientation, "vertical"))
                {
                    slider.SliderOrientation = eOrientation.Vertical;
                }
                else if (EqualNames(orientation, "horizontal"))
                {
                    slider.SliderOrientation = eOrientation.Horizontal;
                }
            }
            slider.LabelVisible = ReadBooleanAttribute(node, "labelVisible", true);

            var minimumValue = ReadIntegerAttribute(node, "minimumValue");
            // -1 stands for a missing attribute here, so a bound or step written as -1 is treated
            // as not given.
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
            // The value is reset after both bounds are set, so it starts at the new minimum, for
            // example 10 when minimumValue="10".
            slider.Value = slider.Minimum; // Set the default value

            ReadCanCustomizeAttribute(node, slider);
            // Customization and command binding run after all layout and range settings are in
            // place.
            ReadCommandAttributes(node, slider);
        }

        /// <summary>
        /// Write a slider to Xml.
        /// </summary>
        public void Write(XmlWriter writer, IComponent component)
        {
            // A component that is not a SliderItem is skipped without writing anything.
            var slider = component as SliderItem;
            if (slider != null)
            {
                // A slider is written under the element name "slider", with only its id, size and
                // command.
                using (new XmlWriteElement(writer, "slider"))
                {
                    writer.WriteAttributeString("id", slider.Name);
                    writer.WriteAttributeString("width", slider.Size.Width.ToString());
                    writer.WriteAttributeString("height", slider.Size.Height.ToString());
                    WriteCommandAttributes(writer, slider);
                }
            }
        }
    }
}
