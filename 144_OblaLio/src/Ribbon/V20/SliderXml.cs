/*
 * Reads an AutoSizeSliderItem from XML and writes sliders back. Create applies width, anchoring,
 * orientation, label visibility and the numeric range, then sets the value to the minimum. It
 * finishes by applying the customizing and command attributes. Write produces a "slider" element
 * only when the component is a SliderItem; any other component writes nothing.
 */
using System.Xml;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using System.ComponentModel;

namespace OblaLio.Ribbon.V20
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

            AutoSizeSliderItem item = DemandComponent<AutoSizeSliderItem>(parentSubItems, node);

            int width = ReadSizeAttribute(node, "width", -1);
            if (width > 0)
            {
                // Width and PreferredWidth both take the value, so an absent or non-positive width
                // leaves both unchanged.
                item.Width = width;
                item.PreferredWidth = width;
            }
            item.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);

            string orientation = ReadAttribute(node, "orientation");
            if (!string.IsNullOrEmpty(orientation))
            {
                // Only "vertical" and "horizontal" are recognised; any other value leaves
                // SliderOrientation unchanged.
                if (EqualNames(orientation, "vertical"))
                {
                    item.SliderOrientation = eOrientation.Vertical;
                }
                else if (EqualNames(orientation, "horizontal"))
                {
                    item.SliderOrientation = eOrientation.Horizontal;
                }
            }
            item.LabelVisible = ReadBooleanAttribute(node, "labelVisible", true);

            // A result of -1 is treated as not set, so an explicit value of -1 is ignored as well
            // and the slider keeps its own Minimum, Maximum or Step.
            int minimum = ReadIntegerAttribute(node, "minimumValue");
            if (minimum != -1)
            {
                item.Minimum = minimum;
            }
            int maximum = ReadIntegerAttribute(node, "maximumValue");
            if (maximum != -1)
            {
                item.Maximum = maximum;
            }
            int step = ReadIntegerAttribute(node, "increment");
            if (step != -1)
            {
                item.Step = step;
            }
            // This runs after the range is set, so the slider starts at the configured minimum.
            // With minimumValue="10", the initial value is 10.
            item.Value = item.Minimum;

            ReadCanCustomizeAttribute(node, item);
            ReadCommandAttributes(node, item);
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            if (component is SliderItem)
            {
                SliderItem control = component as SliderItem;
                using (new XmlWriteElement(writer, "slider"))
                {
                    writer.WriteAttributeString("id", control.Name);
                    writer.WriteAttributeString("width", control.Size.Width.ToString());
                    writer.WriteAttributeString("height", control.Size.Height.ToString());
                    WriteCommandAttributes(writer, control);
                }
            }
            
        }
    }
}
