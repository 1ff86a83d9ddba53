/*
 * Builds a numeric spin box from XML by placing a new DoubleInput inside a container item, and
 * writes one back. Read sets up the input with up/down buttons and whole-number display. It then
 * applies size, anchoring, range, step and decimal places, and finally resets the value to the
 * minimum. Customization is read onto the container, while the command is bound to the
 * DoubleInput, which is also the object Write serializes.
 */
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace OblaLio.Ribbon.V21
{
    using IComponent = System.ComponentModel.IComponent;
    /// <summary>
    /// An Xml serializer for spin boxes.
    /// </summary>
    public class SpinBoxXml : ItemXml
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
            var container = DemandComponent<AutoSizeControlContainerItem>(parentSubItems, node);
            // A new input is created on each Read and becomes the container's control; "F0" shows
            // whole numbers until decimalPlaces overrides it.
            var spinBox = new DoubleInput();
            spinBox.ShowUpDown = true;
            spinBox.AllowEmptyState = false;
            spinBox.AutoOverwrite = true;
            spinBox.DisplayFormat = "F0";
            container.Control = spinBox;

            var width = ReadSizeAttribute(node, "width", -1);
            var height = ReadSizeAttribute(node, "height", -1);
            if (width > 0 || height > 0)
            {
                // If only one of width or height is given, the other keeps the control's size.
                spinBox.Size = new System.Drawing.Size(width > 0 ? width : spinBox.Width, height > 0 ? height : spinBox.Height);
            }
            container.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);
            // PreferredWidth follows only an explicit width; a height on its own does not change
            // it.
            if (width > 0)
            {
                container.PreferredWidth = width;
            }

            var minimumValue = ReadDoubleAttribute(node, "minimumValue");
            // Double attributes arrive as nullable values and only a null result is skipped, so
            // unlike the integer readers, -1 is an accepted bound.
            if (minimumValue != null)
            {
                spinBox.MinValue = (double)minimumValue;
            }
            var maximumValue = ReadDoubleAttribute(node, "maximumValue");
            if (maximumValue != null)
            {
                spinBox.MaxValue = (double)maximumValue;
            }
            var increment = ReadDoubleAttribute(node, "increment");
            if (increment != null)
            {
                spinBox.Increment = (double)increment;
            }
            var decimalPlaces = ReadIntegerAttribute(node, "decimalPlaces");
            if (decimalPlaces != -1)
            {
                // decimalPlaces="2" gives the format "F2"; -1 means the attribute was not given,
                // and "F0" is kept.
                spinBox.DisplayFormat = string.Format("F{0}", decimalPlaces);
            }
            // The value is set after the range, so it starts at the new MinValue.
            spinBox.Value = spinBox.MinValue; // Set the default value

            ReadCanCustomizeAttribute(node, container);
            ReadCommandAttributes(node, spinBox);
        }

        /// <summary>
        /// Write a DoubleInput to Xml.
        /// </summary>
        public void Write(XmlWriter writer, IComponent component)
        {
            // Only a DoubleInput, as made by Read, is written, under the element name "spinBox".
            var spinBox = component as DoubleInput;
            if (spinBox != null)
            {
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
