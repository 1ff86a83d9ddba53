/*
 * Builds a numeric spin box: a DoubleInput with up and down buttons, hosted in an
 * AutoSizeControlContainerItem. Read sets the control's size, anchoring, range, increment and
 * number of decimals, then starts it at its minimum. Command attributes are attached to the
 * DoubleInput itself, not to the host item. Write emits a "spinBox" element with id, size and
 * command attributes.
 */
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using System.Drawing;

namespace OblaLio.Ribbon.V14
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
            var bic = DemandComponent<AutoSizeControlContainerItem>(parentSubItems, node);

            // AllowEmptyState false keeps the editor from having no value, and the "F0" format
            // shows whole numbers until a decimalPlaces attribute replaces it.
            var nudSpinBox = new DoubleInput
            {
                ShowUpDown = true,
                AllowEmptyState = false,
                AutoOverwrite = true,
                DisplayFormat = "F0"
            };
            bic.Control = nudSpinBox;

            int w = ReadSizeAttribute(node, "width", -1);
            int h = ReadSizeAttribute(node, "height", -1);
            // Either dimension alone is enough; the other keeps the control's current value. For
            // example, width="80" with no height gives Size(80, current height).
            if ((w > 0) || (h > 0))
            {
                nudSpinBox.Size = new Size((w > 0) ? w : nudSpinBox.Width, (h > 0) ? h : nudSpinBox.Height);
            }
            bic.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);
            if (w > 0)
            {
                // Only the width feeds the host's PreferredWidth; a height alone does not.
                bic.PreferredWidth = w;
            }

            // These values are nullable, so a missing attribute leaves the DoubleInput's own limit
            // or increment in place.
            double? minValue = ReadDoubleAttribute(node, "minimumValue");
            if (minValue.HasValue)
            {
                nudSpinBox.MinValue = minValue.Value;
            }
            double? maxValue = ReadDoubleAttribute(node, "maximumValue");
            if (maxValue.HasValue)
            {
                nudSpinBox.MaxValue = maxValue.Value;
            }
            double? increment = ReadDoubleAttribute(node, "increment");
            if (increment.HasValue)
            {
                nudSpinBox.Increment = increment.Value;
            }
            int decimalPlaces = ReadIntegerAttribute(node, "decimalPlaces");
            if (decimalPlaces != -1)
            {
                // For example, decimalPlaces="2" gives "F2", which shows 1.5 as "1.50". A result
                // of -1 counts as absent and keeps "F0".
                nudSpinBox.DisplayFormat = string.Format("F{0}", decimalPlaces);
            }
            // This is set after MinValue and MaxValue so the editor starts at the configured
            // minimum.
            nudSpinBox.Value = nudSpinBox.MinValue;

            ReadCanCustomizeAttribute(node, bic);
            // Commands go on nudSpinBox, the same DoubleInput that Write expects.
            ReadCommandAttributes(node, nudSpinBox);
        }

        /// <summary>
        /// Only the DoubleInput built by Read is written, as a "spinBox" element.
        /// </summary>
        public void Write(XmlWriter writer, IComponent component)
        {
            var nudSpinBox = component as DoubleInput;
            if (nudSpinBox != null)
            {
                using (new XmlWriteElement(writer, "spinBox"))
                {
                    writer.WriteAttributeString("id", nudSpinBox.Name);
                    writer.WriteAttributeString("width", nudSpinBox.Size.Width.ToString());
                    writer.WriteAttributeString("height", nudSpinBox.Size.Height.ToString());
                    WriteCommandAttributes(writer, nudSpinBox);
                }
                return;
            }
        }
    }
}
