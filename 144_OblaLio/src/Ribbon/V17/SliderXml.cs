/*
 * Reads slider elements into AutoSizeSliderItem instances and writes SliderItem components back.
 * Create applies width, anchoring, orientation, label visibility, range and step. It then sets the
 * value to the minimum and finally applies the customization and command attributes. Write handles
 * only SliderItem components, emitting id, width, height and command attributes.
 */
namespace OblaLio.Ribbon.V17
{
    using System.ComponentModel;
    using System.Xml;

    using DevComponents.DotNetBar;
    using DevComponents.Editors;

    /// <summary>
    /// SliderXml
    /// </summary>
    public class SliderXml : ItemXml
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
            AutoSizeSliderItem slider = DemandComponent<AutoSizeSliderItem>(parentSubItems, node);

            int width = ReadSizeAttribute(node, "width", -1);
            if (width > 0)
            {
                // The width also becomes PreferredWidth, so the auto-size item asks for the same
                // width it is given.
                slider.Width = width;
                slider.PreferredWidth = width;
            }

            // This is always assigned, so a missing attribute sets AnchorRight to false rather
            // than keeping a previous value.
            slider.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);

            string orientation = ReadAttribute(node, "orientation");
            if (!string.IsNullOrEmpty(orientation))
            {
                // Only "vertical" and "horizontal" are recognised. Other text leaves the
                // orientation unchanged.
                if (EqualNames(orientation, "vertical"))
                {
                    slider.SliderOrientation = eOrientation.Vertical;
                }
                else if (EqualNames(orientation, "horizontal"))
                {
                    slider.SliderOrientation = eOrientation.Horizontal;
                }
            }

            // Label visibility defaults to true when the attribute is absent.
            slider.LabelVisible = ReadBooleanAttribute(node, "labelVisible", true);

            int minimumValue = ReadIntegerAttribute(node, "minimumValue");
            // A result of -1 leaves the slider's existing minimum in place. The same holds for
            // maximum and increment, so -1 itself cannot be set through these attributes.
            if (minimumValue != -1)
            {
                slider.Minimum = minimumValue;
            }

            int maximumValue = ReadIntegerAttribute(node, "maximumValue");
            if (maximumValue != -1)
            {
                slider.Maximum = maximumValue;
            }

            int increment = ReadIntegerAttribute(node, "increment");
            if (increment != -1)
            {
                slider.Step = increment;
            }

            // This runs after the range is set, so the slider starts at the configured minimum.
            // For example, minimumValue 10 with maximumValue 50 starts it at 10.
            slider.Value = slider.Minimum;

            ReadCanCustomizeAttribute(node, slider);
            ReadCommandAttributes(node, slider);
        }

        /// <summary>
        /// ItemXml implementation
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="component"></param>
        public void Write(XmlWriter writer, IComponent component)
        {
            SliderItem sliderItem = component as SliderItem;
            // Components of any other type produce no element.
            if (sliderItem != null)
            {
                using (new XmlWriteElement(writer, "slider"))
                {
                    writer.WriteAttributeString("id", sliderItem.Name);
                    // Range, step, orientation and label visibility are read but not written. A
                    // written slider carries only its size and command.
                    writer.WriteAttributeString("width", sliderItem.Size.Width.ToString());
                    writer.WriteAttributeString("height", sliderItem.Size.Height.ToString());
                    WriteCommandAttributes(writer, sliderItem);
                }
                return;
            }
        }
    }
}
