namespace OblaLio.Ribbon.V16
{
	using System;
	using System.Drawing;
	using System.Xml;
	using System.ComponentModel;
	using DevComponents.DotNetBar;
	using OblaLio.UICommands;

	public class LabelXml : ItemXml
	{
		/// <summary>
		/// Reads label information in a <see cref="LabelItem"/> object.
		/// </summary>
		/// <param name="parentSubItems">Parent collection.</param>
		/// <param name="node">Node.</param>
		/// <remarks>
		/// <para>
		/// An <c>id</c> is required. If there is an existing component
		/// with that <c>id</c>, it will be used, otherwise a new one will be created.
		/// </para>
		///
		/// <para>
		/// Optional attributes are <c>width</c> and <c>align</c>, where align corresponds
		/// to the text alignment.
		/// </para>
		///
		/// <para>
		/// Labels cannot be customized, though their separation from other items is controllable.
		/// </para>
		///
		/// <para>
		/// The <see cref="UICommand"/> associated with <paramref name="node"/>'s <c>command</c> attribute
		/// will be used to control the content of the control and whether or not it is
		/// enabled.
		/// </para>
		/// </remarks>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			CreateLabel(parentSubItems, node);
		}

		/// <summary>
		/// Creates a label, based on configurations from the <paramref name="node"/>.
		/// </summary>
		/// <param name="parentSubItems">Parent collection.</param>
		/// <param name="node">Node.</param>
		/// <returns>Configured label.</returns>
		private static LabelItem CreateLabel(SubItemsCollection parentSubItems, XmlNode node)
		{
			LabelItem label = DemandComponent<LabelItem>(parentSubItems, node);
			label.CanCustomize = false;

			// The command is bound before the size, alignment and padding, so those values from
			// the node are applied last.
			ReadCommandAttributes(node, label);

			int width = ReadSizeAttribute(node, "width", -1);
			if (width > 0)
			{
				// width is already an int here, so this conversion leaves the value as it is.
				label.Width = Convert.ToInt32(width);
			}

			int height = ReadSizeAttribute(node, "height", -1);
			if (height > 0)
			{
				label.Height = Convert.ToInt32(height);
			}

			// Alignment
			string align = ReadAttribute(node, "align");
			if (!String.IsNullOrEmpty(align))
			{
				// Enum.Parse is case-insensitive here but throws on a name that is not a
				// StringAlignment member, such as "left".
				label.TextAlignment = (StringAlignment)Enum.Parse(typeof(StringAlignment), align, true);
			}

			label.BeginGroup = ReadBooleanAttribute(node, "isGroup", false);

			// Background color
			Color? backColor = ReadColorAttribute(node, "backColor");
			if (backColor != null)
			{
				label.BackColor = backColor.Value;
			}

			// Each padding keeps its current value when its attribute is missing.
			label.PaddingLeft = ReadSizeAttribute(node, "paddingLeft", label.PaddingLeft);
			label.PaddingRight = ReadSizeAttribute(node, "paddingRight", label.PaddingRight);
			label.PaddingTop = ReadSizeAttribute(node, "paddingTop", label.PaddingTop);
			label.PaddingBottom = ReadSizeAttribute(node, "paddingBottom", label.PaddingBottom);

			return label;
		}

		/// <summary>
		/// Writes <c>label</c> elements from a <see cref="ItemXml.Write(XmlWriter, IComponent)"/>.
		/// </summary>
		/// <param name="writer">Output <see cref="XmlWriter"/>.</param>
		/// <param name="component">Component from which to construct the <c>label</c> element.</param>
		public void Write(XmlWriter writer, IComponent component)
		{
			LabelItem item = (LabelItem)component;
			using (new XmlWriteElement(writer, "label"))
			{
				writer.WriteAttributeString("id", item.Name);
				writer.WriteAttributeString("width", item.Size.Width.ToString());
				writer.WriteAttributeString("text", item.Text);
				// The written align value is the lower-cased enum name, which the case-insensitive
				// parse accepts when read back.
				writer.WriteAttributeString("align", item.TextAlignment.ToString().ToLower());

				UICommand command = GetCommand(item);
				if (command != null)
				{
					writer.WriteAttributeString("command", command.CommandName);
				}
			}
		}
	}
}
