/*
 * Reads a slider into an AutoSizeSliderItem: width, right anchoring, orientation, label
 * visibility, range and step, then customization and command attributes. The slider's value always
 * starts at its minimum. Write handles SliderItem components and writes id, size and command
 * attributes in a "slider" element.
 */
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V14
{
    using IComponent = System.ComponentModel.IComponent;
    public class SliderXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            Create(parentSubItems, node);
        }

        private static void Create(SubItemsCollection parentSubItems, XmlNode node)
        {
            var bic = DemandComponent<AutoSizeSliderItem>(parentSubItems, node);
            int width = ReadSizeAttribute(node, "width", -1);
            if (width > 0)
            {
                // A positive width is set both as the current Width and as PreferredWidth. With no
                // width, both keep their values.
                bic.Width = width;
                bic.PreferredWidth = width;
            }
            // When the attribute is missing, the slider is not anchored right and its label is
            // shown.
            bic.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);
            string orientationString = ReadAttribute(node, "orientation");
            if (!string.IsNullOrEmpty(orientationString))
            {
                // Only the exact names "vertical" and "horizontal", as EqualNames compares them,
                // change the orientation; any other text keeps the item's current orientation.
                if (EqualNames(orientationString, "vertical"))
                    bic.SliderOrientation = eOrientation.Vertical;
                else if (EqualNames(orientationString, "horizontal"))
                    bic.SliderOrientation = eOrientation.Horizontal;
            }
            bic.LabelVisible = ReadBooleanAttribute(node, "labelVisible", true);
            int min = ReadIntegerAttribute(node, "minimumValue");
            // A result of -1 counts as no value, so minimumValue="-1" behaves like a missing
            // attribute and leaves Minimum unchanged. The same holds for maximumValue and
            // increment below.
            if (min != -1)
            {
                bic.Minimum = min;
            }
            int max = ReadIntegerAttribute(node, "maximumValue");
            if (max != -1)
            {
                bic.Maximum = max;
            }
            int step = ReadIntegerAttribute(node, "increment");
            if (step != -1)
            {
                bic.Step = step;
            }
            // This must follow the range setup so that the starting value is the final Minimum,
            // for example 10 when minimumValue="10".
            bic.Value = bic.Minimum;

            ReadCanCustomizeAttribute(node, bic);
            ReadCommandAttributes(node, bic);
        }

        /// <summary>
        /// Only a SliderItem is written, as a "slider" element carrying its size and command.
        /// </summary>
        public void Write(XmlWriter writer, IComponent component)
        {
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
