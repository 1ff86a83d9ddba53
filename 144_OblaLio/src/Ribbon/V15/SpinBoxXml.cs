/*
 * Reads spin box nodes into an AutoSizeControlContainerItem that hosts a new DoubleInput, and
 * writes a DoubleInput back as a "spinBox" element. Read configures the input's size, range, step
 * and decimal places, then starts it at its minimum. It applies the customize attribute to the
 * container but binds the command to the inner DoubleInput.
 */
namespace OblaLio.Ribbon.V15
{
    using DevComponents.DotNetBar;
    using DevComponents.Editors;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;

    public class SpinBoxXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            Create(parentSubItems, node);
        }

        private static void Create(SubItemsCollection parentSubItems, XmlNode node)
        {
            AutoSizeControlContainerItem component = DemandComponent<AutoSizeControlContainerItem>(parentSubItems, node);
            // Each read creates a new DoubleInput and makes it the container's control. The input
            // shows up/down buttons and does not allow an empty value.
            DoubleInput doubleInput = new DoubleInput();
            doubleInput.ShowUpDown = true;
            doubleInput.AllowEmptyState = false;
            doubleInput.AutoOverwrite = true;
            // "F0" shows whole numbers until decimalPlaces overrides it.
            doubleInput.DisplayFormat = "F0";
            component.Control = doubleInput;
            int width = ItemXml.ReadSizeAttribute(node, "width", -1);
            int height = ItemXml.ReadSizeAttribute(node, "height", -1);
            if ((width > 0) || (height > 0))
            {
                // Only the dimensions that are given replace the input's default size. For
                // example, width=80 with no height keeps the default height.
                doubleInput.Size = new Size((width > 0) ? width : doubleInput.Size.Width, (height > 0) ? height : doubleInput.Size.Height);
            }
            component.AnchorRight = ItemXml.ReadBooleanAttribute(node, "anchorRight", false);
            // Only the width feeds PreferredWidth; the height affects the input alone.
            if (width > 0)
            {
                component.PreferredWidth = new int?(width);
            }
            double? nullable = ItemXml.ReadDoubleAttribute(node, "minimumValue");
            if (nullable.HasValue)
            {
                doubleInput.MinValue = nullable.Value;
            }
            double? nullable2 = ItemXml.ReadDoubleAttribute(node, "maximumValue");
            if (nullable2.HasValue)
            {
                doubleInput.MaxValue = nullable2.Value;
            }
            double? nullable3 = ItemXml.ReadDoubleAttribute(node, "increment");
            if (nullable3.HasValue)
            {
                doubleInput.Increment = nullable3.Value;
            }
            int decimalPlaces = ItemXml.ReadIntegerAttribute(node, "decimalPlaces");
            if (decimalPlaces != -1)
            {
                // For example, decimalPlaces=2 gives "F2", so 1.5 displays as 1.50.
                doubleInput.DisplayFormat = string.Format("F{0}", decimalPlaces);
            }
            // This is set after the bounds, so the input starts at its lower limit.
            doubleInput.Value = doubleInput.MinValue;
            ItemXml.ReadCanCustomizeAttribute(node, component);
            // The command is bound to the DoubleInput, while the customize setting went to the
            // container.
            ItemXml.ReadCommandAttributes(node, doubleInput);
        }

        public void Write(XmlWriter writer, System.ComponentModel.IComponent component)
        {
            // Writes a DoubleInput as a "spinBox" element; other component types produce no
            // output.
            DoubleInput input = component as DoubleInput;
            if (input != null)
            {
                using (new XmlWriteElement(writer, "spinBox"))
                {
                    writer.WriteAttributeString("id", input.Name);
                    // The width and height come from the input's current Size.
                    writer.WriteAttributeString("width", input.Size.Width.ToString());
                    writer.WriteAttributeString("height", input.Size.Height.ToString());
                    WriteCommandAttributes(writer, input);
                }
            }
        }
    }
}
