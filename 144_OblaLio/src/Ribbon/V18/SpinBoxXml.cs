/*
 * Builds a numeric spin box for the ribbon by hosting a DoubleInput inside an
 * AutoSizeControlContainerItem. Create sets the editor up for up-down use with no empty state,
 * then applies size, anchoring, range, increment and decimal places. It starts the value at the
 * minimum and binds command attributes to the editor rather than the container. Write handles a
 * DoubleInput component only.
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
    public class SpinBoxXml: ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, System.Xml.XmlNode node)
        {
            Create(parentSubItems, node);
        }

        private static void Create(SubItemsCollection parentSubItems, System.Xml.XmlNode node)
        {
            AutoSizeControlContainerItem container = DemandComponent<AutoSizeControlContainerItem>(parentSubItems, node);

            DoubleInput numericInput = new DoubleInput();
            numericInput.ShowUpDown = true;
            // With AllowEmptyState false the editor always holds a number.
            numericInput.AllowEmptyState = false;
            numericInput.AutoOverwrite = true;
            numericInput.DisplayFormat = "F0"; // Make sure displayed value is integer

            container.Control = numericInput;

            int width = ReadSizeAttribute(node, "width", -1);
            int height = ReadSizeAttribute(node, "height", -1);
            // Each dimension falls back on its own: width 80 with no height gives 80 by the
            // editor's current height.
            if (width > 0 || height > 0) { numericInput.Size = new Size(width > 0 ? width : numericInput.Width, height > 0 ? height : numericInput.Height); }

            container.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);
            // Only width feeds PreferredWidth; a height alone leaves it unchanged.
            if (width > 0) { container.PreferredWidth = width; }

            double? value = ReadDoubleAttribute(node, "minimumValue");
            // The null check, rather than a -1 sentinel, lets a negative bound such as -1 be
            // applied; decimalPlaces below cannot take -1.
            if (value != null) { numericInput.MinValue = value.Value; }

            value = ReadDoubleAttribute(node, "maximumValue");
            if (value != null) { numericInput.MaxValue = value.Value; }

            value = ReadDoubleAttribute(node, "increment");
            if (value != null) { numericInput.Increment = value.Value; }

            int decimalPlaces = ReadIntegerAttribute(node, "decimalPlaces");
            if (decimalPlaces != -1)
            {
                // decimalPlaces 2 gives format F2, so pi shows as 3.14; without the attribute the
                // F0 integer format set earlier remains.
                numericInput.DisplayFormat = String.Format("F{0}", decimalPlaces);
            }

            // Set after MinValue is read, so the starting value is the lower bound from XML.
            numericInput.Value = numericInput.MinValue;
            // Customization applies to the container placed in the ribbon, while commands bind to
            // the DoubleInput that carries the value.
            ReadCanCustomizeAttribute(node, container);
            ReadCommandAttributes(node, numericInput);
        }

        public void Write(System.Xml.XmlWriter writer, System.ComponentModel.IComponent component)
        {
            // Components other than a DoubleInput fall through, and nothing is written.
            if (component is DoubleInput spinBox)
            {
                using (new XmlWriteElement(writer, "spinBox"))
                {
                    writer.WriteAttributeString("id", spinBox.Name);

                    writer.WriteAttributeString("width", spinBox.Size.Width.ToString());
                    writer.WriteAttributeString("height", spinBox.Size.Height.ToString());

                    WriteCommandAttributes(writer, spinBox);
                }
                return;
            }
        }
    }
}
