/*
 * Reads slider nodes into AutoSizeSliderItem instances and writes them back as "slider" elements
 * with the id, the size and the command attributes. Read applies the width, anchoring,
 * orientation, label visibility and value range. It then starts the slider at its minimum before
 * binding the command.
 */
namespace OblaLio.Ribbon.V15
{
    using DevComponents.DotNetBar;
    using System.Xml;

    public class SliderXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            Create(parentSubItems, node);
        }

        private static void Create(SubItemsCollection parentSubItems, XmlNode node)
        {
            AutoSizeSliderItem item = DemandComponent<AutoSizeSliderItem>(parentSubItems, node);
            int width = ItemXml.ReadSizeAttribute(node, "width", -1);
            // A positive width sets both the current width and the preferred width; otherwise both
            // stay as they were.
            if (width > 0)
            {
                item.Width = width;
                item.PreferredWidth = new int?(width);
            }
            item.AnchorRight = ItemXml.ReadBooleanAttribute(node, "anchorRight", false);
            string str = ItemXml.ReadAttribute(node, "orientation");
            if (!string.IsNullOrEmpty(str))
            {
                if (ItemXml.EqualNames(str, "vertical"))
                {
                    item.SliderOrientation = eOrientation.Vertical;
                }
                else if (ItemXml.EqualNames(str, "horizontal"))
                {
                    item.SliderOrientation = eOrientation.Horizontal;
                }
            }
            // The label is shown unless the node turns it off.
            item.LabelVisible = ItemXml.ReadBooleanAttribute(node, "labelVisible", true);
            int minimumValue = ItemXml.ReadIntegerAttribute(node, "minimumValue");
            // -1 serves as "not given", so an attribute whose value is -1 also leaves the bound
            // unchanged. The same holds for maximumValue and increment.
            if (minimumValue != -1)
            {
                item.Minimum = minimumValue;
            }
            int maximumValue = ItemXml.ReadIntegerAttribute(node, "maximumValue");
            if (maximumValue != -1)
            {
                item.Maximum = maximumValue;
            }
            int increment = ItemXml.ReadIntegerAttribute(node, "increment");
            if (increment != -1)
            {
                item.Step = increment;
            }
            // Value is reset after the bounds are set, so the slider starts at its lower end. For
            // example, minimumValue=10 gives a starting value of 10.
            item.Value = item.Minimum;
            ItemXml.ReadCanCustomizeAttribute(node, item);
            ItemXml.ReadCommandAttributes(node, item);
        }

        public void Write(XmlWriter writer, System.ComponentModel.IComponent component)
        {
            SliderItem item = component as SliderItem;
            // Components that are not a SliderItem produce no output.
            if (item != null)
            {
                using (new XmlWriteElement(writer, "slider"))
                {
                    writer.WriteAttributeString("id", item.Name);
                    writer.WriteAttributeString("width", item.Size.Width.ToString());
                    writer.WriteAttributeString("height", item.Size.Height.ToString());
                    WriteCommandAttributes(writer, item);
                }
            }
        }
    }
}
