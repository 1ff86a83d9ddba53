/*
 * Reads and writes slider items. Create gets an AutoSizeSliderItem through DemandComponent and
 * applies width, anchoring, orientation, label visibility, range and step. It then sets the value
 * to the minimum and applies customization and command attributes. Write emits the id, width,
 * height and command attributes for a SliderItem and writes nothing for any other component.
 */
using System;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Xml;
using System.ComponentModel;

using System.Drawing;
using System.Windows.Forms;
using DevComponents.Editors;

namespace OblaLio.Ribbon.V18
{
    public class SliderXml: ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, System.Xml.XmlNode node)
        {
            Create(parentSubItems, node);
        }

        private static void Create(SubItemsCollection parentSubItems, System.Xml.XmlNode node)
        {
            AutoSizeSliderItem slider = DemandComponent<AutoSizeSliderItem>(parentSubItems, node);

            int width = ReadSizeAttribute(node, "width", -1);
            if (width > 0)
            {
                slider.Width = width;
                // Width and PreferredWidth both receive the value; a width that is not positive
                // changes neither.
                slider.PreferredWidth = width;
            }
            // Anchoring defaults to false when the attribute is absent.
            slider.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);

            string orientationString = ReadAttribute(node, "orientation");
            if (!String.IsNullOrEmpty(orientationString))
            {
                // Text that matches neither orientation is ignored and leaves the slider's current
                // orientation.
                if (EqualNames(orientationString, "vertical"))
                {
                    slider.SliderOrientation = eOrientation.Vertical;
                }
                else if (EqualNames(orientationString, "horizontal"))
                {
                    slider.SliderOrientation = eOrientation.Horizontal;
                }
            }

            // The label shows unless labelVisible says otherwise.
            slider.LabelVisible = ReadBooleanAttribute(node, "labelVisible", true);

            int boundaryValue = ReadIntegerAttribute(node, "minimumValue");
            // -1 marks an absent attribute, so an explicit minimumValue of -1 is also skipped and
            // the slider's existing Minimum stays.
            if (boundaryValue != -1) { slider.Minimum = boundaryValue; }

            boundaryValue = ReadIntegerAttribute(node, "maximumValue");
            if (boundaryValue != -1) { slider.Maximum = boundaryValue; }

            int step = ReadIntegerAttribute(node, "increment");
            // The same -1 rule applies to the increment.
            if (step != -1) { slider.Step = step; }

            // This runs after Minimum and Maximum are set, so the slider starts at the lower bound
            // read from XML; e.g. minimumValue 10 gives Value 10.
            slider.Value = slider.Minimum;
            ReadCanCustomizeAttribute(node, slider);
            ReadCommandAttributes(node, slider);
        }
        
        public void Write(System.Xml.XmlWriter writer, System.ComponentModel.IComponent component)
        {
            // Components that are not a SliderItem fall through, and nothing is written.
            var slider = component as SliderItem;
            if (slider != null)
            {
                using (new XmlWriteElement(writer, "slider"))
                {
                    writer.WriteAttributeString("id", slider.Name);

                    writer.WriteAttributeString("width", slider.Size.Width.ToString());
                    writer.WriteAttributeString("height", slider.Size.Height.ToString());

                    WriteCommandAttributes(writer, slider);
                }
                return;
            }

        }
    }
}
