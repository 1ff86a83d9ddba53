using System.Xml;
using DevComponents.DotNetBar;
using System.ComponentModel;

namespace OblaLio.Ribbon.V23
{
	using IComponent = System.ComponentModel.IComponent;
	/// <summary>
	/// This class defines how to read/write in XML a FillableSliderItem instance
	/// </summary>
	public class SliderXml : ItemXml
	{
		#region IItemXml Members

		/// <summary>
		/// Reads a XML node to create and add the child item to the parent
		/// </summary>
		/// <param name="parentSubItems">The parent SubItems collection</param>
		/// <param name="node">The XML node defining the child item</param>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			Create(parentSubItems, node);
		}

		static void Create(SubItemsCollection parentSubItems, XmlNode node)
		{
			AutoSizeSliderItem autoSizeSliderItem = DemandComponent<AutoSizeSliderItem>(parentSubItems, node);

			int width = ReadSizeAttribute(node, "width", -1);
			// A positive width sets both the actual and the preferred width.
			if (width > 0)
			{
				autoSizeSliderItem.Width = width;
				autoSizeSliderItem.PreferredWidth = width;
			}

			autoSizeSliderItem.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);

			string orientation = ReadAttribute(node, "orientation");
			if (!string.IsNullOrEmpty(orientation))
			{
				// Orientation strings other than vertical/horizontal are ignored.
				if (EqualNames(orientation, "vertical"))
				{
					autoSizeSliderItem.SliderOrientation = eOrientation.Vertical;
				}
				else if (EqualNames(orientation, "horizontal"))
				{
					autoSizeSliderItem.SliderOrientation = eOrientation.Horizontal;
				}
			}

			autoSizeSliderItem.LabelVisible = ReadBooleanAttribute(node, "labelVisible", true);

			int minimum = ReadIntegerAttribute(node, "minimumValue");
			// -1 stands for "absent", so negative bounds other than -1 are accepted but -1 itself
			// is not.
			if (minimum != -1)
			{
				autoSizeSliderItem.Minimum = minimum;
			}

			int maximum = ReadIntegerAttribute(node, "maximumValue");
			if (maximum != -1)
			{
				autoSizeSliderItem.Maximum = maximum;
			}

			int increment = ReadIntegerAttribute(node, "increment");
			if (increment != -1)
			{
				autoSizeSliderItem.Step = increment;
			}

			// The value starts at Minimum and is set after the range so it lies inside it.
			autoSizeSliderItem.Value = autoSizeSliderItem.Minimum;

			ReadCanCustomizeAttribute(node, autoSizeSliderItem);
			ReadCommandAttributes(node, autoSizeSliderItem);
		}

		/// <summary>
		/// Writes the child item as a XML node in the parent XML node
		/// </summary>
		/// <param name="writer">The XML writer</param>
		/// <param name="component">The child item to write as XML</param>
		public void Write(XmlWriter writer, IComponent component)
		{
			SliderItem slider = component as SliderItem;
			if (slider != null)
			{
				// Sliders are written under the element name "slider" with size and command data
				// only.
				using (new XmlWriteElement(writer, "slider"))
				{
					writer.WriteAttributeString("id", slider.Name);
					writer.WriteAttributeString("width", slider.Size.Width.ToString());
					writer.WriteAttributeString("height", slider.Size.Height.ToString());
					WriteCommandAttributes(writer, slider);
				}
			}
		}

		#endregion
	}
}
