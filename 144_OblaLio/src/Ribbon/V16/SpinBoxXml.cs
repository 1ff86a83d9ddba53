namespace OblaLio.Ribbon.V16
{
	using System;
	using System.Xml;
	using System.ComponentModel;
	using DevComponents.DotNetBar;
	using DevComponents.Editors;

	public class SpinBoxXml : ItemXml
	{
		/// <summary>
		/// Reads <c>spinBox</c> information into a <see cref="ControlContainerItem"/>.
		/// </summary>
		/// <param name="parentSubItems">Parent collection.</param>
		/// <param name="node">Node.</param>
		/// <remarks>
		/// <para>
		/// An <c>id</c> is required. If there is an existing component
		/// with that <c>id</c>, it will be used, otherwise a new one will be created.
		/// </para>
		/// <para>
		/// Optional attributes are <c>anchorRight</c>, <c>width</c>, <c>height</c>, <c>minimumValue</c>,
		/// <c>maximumValue</c>, <c>increment</c>, and <c>decimalPlaces</c>
		/// </para>
		/// <para>
		/// If no value is provided the <c>minimumValue</c>, <c>maximumValue</c>, and <c>increment</c>
		/// will be 0, 100, and 1 respectively and the value will begin at the minimum.
		/// </para>
		/// </remarks>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			Create(parentSubItems, node);
		}

		/// <summary>
		/// Create a <see cref="ControlContainerItem"/> holding a <see cref="double"/> <c>NumericInputBox</c>.
		/// </summary>
		/// <param name="parentSubItems">Item's parent sub-items collection</param>
		/// <param name="node">Node.</param>
		private static void Create(SubItemsCollection parentSubItems, XmlNode node)
		{
			AutoSizeControlContainerItem controlContainer = DemandComponent<AutoSizeControlContainerItem>(
				parentSubItems,
				node);
			DoubleInput spinBox = new DoubleInput();
			spinBox.ShowUpDown = true;
			// With empty state disallowed, the box always holds a number, which is why the value
			// is set to the minimum further down.
			spinBox.AllowEmptyState = false;
			spinBox.AutoOverwrite = true;
			// F0 shows no decimals unless decimalPlaces replaces it. For example,
			// decimalPlaces="2" gives "F2", so 3.5 shows as 3.50.
			spinBox.DisplayFormat = "F0"; // no decimal space
			controlContainer.Control = spinBox;

			int width = ReadSizeAttribute(node, "width", -1);
			int height = ReadSizeAttribute(node, "height", -1);
			if (width > 0 || height > 0)
			{
				spinBox.Size = new System.Drawing.Size(width > 0 ? width : spinBox.Width, height > 0 ? height : spinBox.Height);
			}

			controlContainer.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);
			if (width > 0)
			{
				// The control container item will use the specified width by default. Single line text
				// boxes will use a preferred width to overwrite the desired default width.
				controlContainer.PreferredWidth = width;
			}

			// Minimum value
			double? minimumValue = ReadDoubleAttribute(node, "minimumValue");
			if (minimumValue != null)
			{
				spinBox.MinValue = minimumValue.Value;
			}

			// Maximum value
			double? maximumValue = ReadDoubleAttribute(node, "maximumValue");
			if (maximumValue != null)
			{
				spinBox.MaxValue = maximumValue.Value;
			}

			// increment
			double? increment = ReadDoubleAttribute(node, "increment");
			if (increment != null)
			{
				spinBox.Increment = increment.Value;
			}

			// Decimal places
			int decimals = ReadIntegerAttribute(node, "decimalPlaces");
			// ReadIntegerAttribute uses -1 for an absent value here, so -1 cannot be asked for as
			// a decimal count.
			if (decimals != -1)
			{
				spinBox.DisplayFormat = string.Format("F{0}", decimals);
			}

			// set value, which will iterate through the range based on increments (rather than all possible double values)
			spinBox.Value = spinBox.MinValue;

			ReadCanCustomizeAttribute(node, controlContainer);
			// The command is bound last, so the command state is applied after the initial value.
			ReadCommandAttributes(node, spinBox);
		}

		/// <summary>
		/// Writes <c>spinBox</c> descriptions to an <see cref="XmlWriter"/>.
		/// </summary>
		/// <param name="writer">Writer.</param>
		/// <param name="component">Component.</param>
		public void Write(XmlWriter writer, IComponent component)
		{
			// Only DoubleInput, which Read creates, is written here.
			if (component is DoubleInput spinBox)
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
