namespace OblaLio.Ribbon.V16
{
	using System;
	using System.Xml;
	using System.ComponentModel;
	using DevComponents.DotNetBar;

	public class SliderXml : ItemXml
	{
		/// <summary>
		/// Reads <c>slider</c> information into a <see cref="ControlContainerItem"/>.
		/// </summary>
		/// <param name="parentSubItems">Parent collection.</param>
		/// <param name="node">Node.</param>
		/// <remarks>
		/// <para>
		/// An <c>id</c> is required. If there is an existing component
		/// with that <c>id</c>, it will be used, otherwise a new one will be created.
		/// </para>
		/// <para>
		/// Optional attributes are <c>width</c>, <c>height</c>, <c>anchorRight</c>, <c>orientation</c>,
		/// <c>labelVisible</c>, <c>minimumValue</c>, <c>maximumValue</c>, and <c>increment</c>.
		/// </para>
		/// <para>
		/// If no value is provided the <c>minimumValue</c>, <c>maximumValue</c>, and <c>increment</c>
		/// will be 0, 100, and 1 respectively and the value will begin at the minimum.
		/// </para>
		/// </remarks>
		/// <example>
		/// <code lang="xml">
		/// <slider id="opacity" width="100" orientation="horizontal"
		///   labelVisible="true" minimumValue="0" maximumValue="100"
		///   increment="1"/>
		/// </code>
		/// </example>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			Create(parentSubItems, node);
		}

		/// <summary>
		/// Creates an <see cref="AutoSizeSliderItem"/>.
		/// </summary>
		/// <param name="parentSubItems">Item's parent sub-items collection</param>
		/// <param name="node">Node.</param>
		private static void Create(SubItemsCollection parentSubItems, XmlNode node)
		{
			AutoSizeSliderItem slider = DemandComponent<AutoSizeSliderItem>(
				parentSubItems,
				node);

			int width = ReadSizeAttribute(node, "width", -1);

			if (width > 0)
			{
				slider.Width = width;
				// Width and PreferredWidth are set together so that auto-sizing keeps the width
				// that was asked for.
				slider.PreferredWidth = width;
			}

			slider.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);

			// Slider orientation
			var sliderOrientation = ReadAttribute(node, "orientation");
			if (!String.IsNullOrEmpty(sliderOrientation))
			{
				if (EqualNames(sliderOrientation, "vertical"))
				{
					slider.SliderOrientation = eOrientation.Vertical;
				}
				else if (EqualNames(sliderOrientation, "horizontal"))
				{
					slider.SliderOrientation = eOrientation.Horizontal;
				}
			}

			// Label visible
			slider.LabelVisible = ReadBooleanAttribute(node, "labelVisible", true);

			// Minimum value
			int minimumValue = ReadIntegerAttribute(node, "minimumValue");
			// Because -1 means absent, a minimum, maximum or step of -1 cannot be set from markup.
			if (minimumValue != -1)
			{
				slider.Minimum = minimumValue;
			}

			// Maximum value
			int maximumValue = ReadIntegerAttribute(node, "maximumValue");
			if (maximumValue != -1)
			{
				slider.Maximum = maximumValue;
			}

			// increment
			int increment = ReadIntegerAttribute(node, "increment");
			if (increment != -1)
			{
				slider.Step = increment;
			}

			// The slider always starts at its minimum, set after the range and step are known.
			slider.Value = slider.Minimum;

			ReadCanCustomizeAttribute(node, slider);
			ReadCommandAttributes(node, slider);
		}

		/// <summary>
		/// Writes <c>slider</c> descriptions to an <see cref="XmlWriter"/>.
		/// </summary>
		/// <param name="writer">Writer.</param>
		/// <param name="component">Component.</param>
		public void Write(XmlWriter writer, IComponent component)
		{
			if (component is SliderItem slider)
			{
				// A slider is written under the slider element name with its size, orientation,
				// label, range and command attributes.
				using (new XmlWriteElement(writer, "slider"))
				{
					writer.WriteAttributeString("id", slider.Name);
					writer.WriteAttributeString("width", slider.Size.Width.ToString());
					writer.WriteAttributeString("height", slider.Size.Height.ToString());
					writer.WriteAttributeString("orientation", slider.SliderOrientation == eOrientation.Vertical ? "vertical" : "horizontal");
					writer.WriteAttributeString("labelVisible", slider.LabelVisible ? "true" : "false");
					writer.WriteAttributeString("minimumValue", slider.Minimum.ToString());
					writer.WriteAttributeString("maximumValue", slider.Maximum.ToString());
					writer.WriteAttributeString("increment", slider.Step.ToString());

					WriteCommandAttributes(writer, slider);
				}
			}
		}
	}
}
