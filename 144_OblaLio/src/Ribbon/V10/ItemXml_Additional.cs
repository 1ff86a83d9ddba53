/*
 * Holds the XML readers and writers for two numeric inputs. SliderXml maps a slider element onto a
 * DotNetBar SliderItem, and SpinBoxXml maps a spinBox element onto an IntegerInput hosted in a
 * ControlContainerItem. Both readers apply optional width, bounds and step, reset the value to the
 * minimum, and finish with customize and command attributes. Each writer acts only when it is
 * given the matching component type and writes nothing otherwise.
 */
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.Ribbon.V14;
using OblaLio.UICommands;
using DevComponents.Editors;
using System.Drawing;

namespace OblaLio.Ribbon.V10
{
	using IComponent = System.ComponentModel.IComponent;
	#region Slider
	public class SliderXml: ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			Create(parentSubItems, node);
		}

		private static void Create(SubItemsCollection parentSubItems, XmlNode node)
		{
			SliderItem slider = DemandComponent<SliderItem>(parentSubItems, node);

			int width = ReadSizeAttribute(node, "width");
			if (width > 0)
				slider.Width = width;

			// LabelVisible defaults to true when labelVisible is absent.
			slider.LabelVisible = ReadBooleanAttribute(node, "labelVisible", true);

			int minValue = ReadIntegerAttribute(node, "minimumValue");
			// A result of -1 is treated as "not given", so the slider keeps its current bound; an
			// explicit -1 in the XML has the same effect.
			if (minValue != -1)
				slider.Minimum = minValue;

			int maxValue = ReadIntegerAttribute(node, "maximumValue");
			if (maxValue != -1)
				slider.Maximum = maxValue;

			int increment = ReadIntegerAttribute(node, "increment");
			if (increment != -1)
				slider.Step = increment;

			// The value is reset after the bounds and step are set, so a slider always starts at
			// its minimum, e.g. minimumValue 10 gives Value 10.
			slider.Value = slider.Minimum;

			ReadCanCustomizeAttribute(node, slider);
			ReadCommandAttributes(node, slider);
		}

		#region IXmlWriter Members

		public void Write(XmlWriter writer, IComponent component)
		{
			SliderItem slider = component as SliderItem;
			if (slider != null)
			{
				// The element name and attributes written here match what Read consumes.
				using (new XmlWriteElement(writer, "slider"))
				{
					writer.WriteAttributeString("id", slider.Name);
					writer.WriteAttributeString("width", slider.Size.Width.ToString());
					writer.WriteAttributeString("height", slider.Size.Height.ToString());
					// XmlConvert writes the flag as "true" or "false".
					writer.WriteAttributeString("labelVisible", XmlConvert.ToString(slider.LabelVisible));
					writer.WriteAttributeString("minimumValue", slider.Minimum.ToString());
					writer.WriteAttributeString("maximumValue", slider.Maximum.ToString());
					writer.WriteAttributeString("increment", slider.Step.ToString());
					WriteCommandAttributes(writer, slider);
				}
			}
		}

		#endregion
	}
	#endregion

	#region SpinBox
	public class SpinBoxXml: ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			Create(parentSubItems, node);
		}

		private static void Create(SubItemsCollection parentSubItems, XmlNode node)
		{
			ControlContainerItem container = DemandComponent<ControlContainerItem>(parentSubItems, node);

            // A fresh IntegerInput is created on every read and assigned as the container's
            // control, with up/down buttons shown and no empty state allowed.
            IntegerInput integerInput   = new IntegerInput();
            integerInput.ShowUpDown     = true;
            integerInput.AllowEmptyState = false;
            integerInput.AutoOverwrite  = true;
            container.Control = integerInput;

			int width = ReadSizeAttribute(node, "width");
			int height = ReadSizeAttribute(node, "height");
			// If only one dimension is given, the other keeps its default.
			if (width > 0)
                integerInput.Width = width;
			if (height > 0)
                integerInput.Height = height;

			int minValue = ReadIntegerAttribute(node, "minimumValue");
			if (minValue != -1)
				integerInput.MinValue = minValue;

			int maxValue = ReadIntegerAttribute(node, "maximumValue");
			if (maxValue != -1)
				integerInput.MaxValue = maxValue;

            int increment = ReadIntegerAttribute(node, "increment");
			if (increment != -1)
                integerInput.Increment = increment;

            // Starts at the minimum after the bounds are applied, as the slider does.
            integerInput.Value = integerInput.MinValue;

			// Customize attributes go to the hosting item, while command attributes go to the
			// IntegerInput, which is also the type Write expects.
			ReadCanCustomizeAttribute(node, container);
			ReadCommandAttributes(node, integerInput);
		}

		#region IXmlWriter Members

		public void Write(XmlWriter writer, IComponent component)
		{
			IntegerInput integerInput = component as IntegerInput;
			if (integerInput != null)
			{
				using (new XmlWriteElement(writer, "spinBox"))
				{
					writer.WriteAttributeString("id", integerInput.Name);
					writer.WriteAttributeString("width", integerInput.Size.Width.ToString());
					writer.WriteAttributeString("height", integerInput.Size.Height.ToString());
					WriteCommandAttributes(writer, integerInput);
				}
			}
		}

		#endregion
	}
	#endregion
}
