using System.Xml;
using DevComponents.DotNetBar;
using System.Drawing;
using DevComponents.Editors;
using System.ComponentModel;

namespace OblaLio.Ribbon.V23
{
	using IComponent = System.ComponentModel.IComponent;
	/// <summary>
	/// This class defines how to read/write in XML a SpinBoxXml instance
	/// </summary>
	public class SpinBoxXml : ItemXml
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
			// The DoubleInput is hosted inside the container item, the same way as the text box.
			AutoSizeControlContainerItem autoSizeControlContainerItem = DemandComponent<AutoSizeControlContainerItem>(parentSubItems, node);

			DoubleInput numericUpDown = new DoubleInput();
			numericUpDown.ShowUpDown = true;
			numericUpDown.AllowEmptyState = false;
			numericUpDown.AutoOverwrite = true;
			// F0 is the default; decimalPlaces replaces it, e.g. 2 gives "F2".
			numericUpDown.DisplayFormat = "F0";

			autoSizeControlContainerItem.Control = numericUpDown;

			int width = ReadSizeAttribute(node, "width", -1);
			int height = ReadSizeAttribute(node, "height", -1);
			if (width > 0 || height > 0)
			{
				numericUpDown.Size = new System.Drawing.Size(width > 0 ? width : numericUpDown.Width, height > 0 ? height : numericUpDown.Height);
			}

			autoSizeControlContainerItem.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);

			if (width > 0)
			{
				autoSizeControlContainerItem.PreferredWidth = width;
			}

			double? minimumValue = ReadDoubleAttribute(node, "minimumValue");
			if (minimumValue.HasValue)
			{
				numericUpDown.MinValue = minimumValue.Value;
			}

			double? maximumValue = ReadDoubleAttribute(node, "maximumValue");
			if (maximumValue.HasValue)
			{
				numericUpDown.MaxValue = maximumValue.Value;
			}

			double? increment = ReadDoubleAttribute(node, "increment");
			if (increment.HasValue)
			{
				numericUpDown.Increment = increment.Value;
			}

			int decimalPlaces = ReadIntegerAttribute(node, "decimalPlaces");
			// -1 means absent, so an explicit -1 cannot be stored.
			if (decimalPlaces != -1)
			{
				numericUpDown.DisplayFormat = string.Format("F{0}", decimalPlaces);
			}

			// The value starts at MinValue, so it must be set after the min/max attributes are
			// applied.
			numericUpDown.Value = numericUpDown.MinValue;

			ReadCanCustomizeAttribute(node, autoSizeControlContainerItem);
			// Commands are bound to the DoubleInput rather than the container.
			ReadCommandAttributes(node, numericUpDown);
		}

		/// <summary>
		/// Writes the child item as a XML node in the parent XML node
		/// </summary>
		/// <param name="writer">The XML writer</param>
		/// <param name="component">The child item to write as XML</param>
		public void Write(XmlWriter writer, IComponent component)
		{
			// Only DoubleInput components are written, under the element name "spinBox"; other
			// types write nothing.
			DoubleInput numericUpDown = component as DoubleInput;
			if (numericUpDown != null)
			{
				using (new XmlWriteElement(writer, "spinBox"))
				{
					writer.WriteAttributeString("id", numericUpDown.Name);
					writer.WriteAttributeString("width", numericUpDown.Size.Width.ToString());
					writer.WriteAttributeString("height", numericUpDown.Size.Height.ToString());
					WriteCommandAttributes(writer, numericUpDown);
				}
			}
		}

		#endregion
	}
}
