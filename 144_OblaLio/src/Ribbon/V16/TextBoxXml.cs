namespace OblaLio.Ribbon.V16
{
	using System;
	using System.Xml;
	using System.ComponentModel;
	using System.Windows.Forms;
	using DevComponents.DotNetBar.Controls;
	using DevComponents.DotNetBar;

	public class TextBoxXml : ItemXml
	{
		/// <summary>
		/// Reads <c>textBox</c> information into a <see cref="ControlContainerItem"/>.
		/// </summary>
		/// <param name="parentSubItems">Parent collection.</param>
		/// <param name="node">Node.</param>
		/// <remarks>
		/// <para>
		/// An <c>id</c> is required. If there is an existing component
		/// with that <c>id</c>, it will be used, otherwise a new one will be created.
		/// </para>
		/// <para>Optional attributes are <c>anchorRight</c>, <c>width</c>, and <c>height</c>.</para>
		/// <para>
		/// The presence of <c>width</c> and <c>height</c> values are optional. The standard single row
		/// of text will automatically become the height.
		/// </para>
		/// </remarks>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			CreateTextBox(parentSubItems, node);
		}

		/// <summary>
		/// Create a <see cref="ControlContainerItem"/> holding a <see cref="TextBoxX"/>.
		/// </summary>
		/// <param name="parentSubItems">Item's parent sub-items collection</param>
		/// <param name="node">Node.</param>
		private static void CreateTextBox(SubItemsCollection parentSubItems, XmlNode node)
		{
			var multiline = ReadBooleanAttribute(node, "multiline");

			// Retrieve ControlContainerItem
			AutoSizeControlContainerItem controlContainer = DemandComponent<AutoSizeControlContainerItem>(parentSubItems, node);

			// Get TextBox for the ControlContainerItem (adding if necessary)
			TextBoxX textBox = new TextBoxX();
			textBox.Border.Class = "TextBoxBorder";
			textBox.Multiline = multiline;
			controlContainer.Control = textBox;

			var width = ReadSizeAttribute(node, "width", -1);
			var height = ReadSizeAttribute(node, "height", -1);
			if (width > 0 || height > 0)
			{
				// When only one dimension is given, the other one keeps the text box's current value.
				textBox.Size = new System.Drawing.Size(width > 0 ? width : textBox.Width, height > 0 ? height : textBox.Height);
			}

			controlContainer.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);
			if (width > 0)
			{
				// The control container item will use the specified width by default. Single line text
				// boxes will use a preferred width to overwrite the desired default width.
				controlContainer.PreferredWidth = width;
			}

			ReadCanCustomizeAttribute(node, controlContainer);
			ReadCommandAttributes(node, textBox);

			// Handle ENTER so OblaLio doesn't have a fit.
			if (!multiline)
			{
				// Multiline boxes keep Enter so they can insert new lines; only single-line boxes
				// swallow it.
				textBox.KeyPress += TextBox_KeyPress;
				textBox.Disposed += (a, b) =>
				{
					textBox.KeyPress -= TextBox_KeyPress;
				};
			}
		}

		/// <summary>
		/// Handle ENTER key since OblaLio has a fit if that key gets handled.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event arguments.</param>
		private static void TextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Enter)
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Writes <c>textBox</c> descriptions to an <see cref="XmlWriter"/>.
		/// </summary>
		/// <param name="writer">Writer.</param>
		/// <param name="component">Component.</param>
		public void Write(XmlWriter writer, IComponent component)
		{
			// when we get a TextBoxItem, we assume its single line since textBoxitems don't do multiline support.
			if (component is TextBoxItem textBox)
			{
				using (new XmlWriteElement(writer, "textBox"))
				{
					writer.WriteAttributeString("id", textBox.Name);
					writer.WriteAttributeString("width", textBox.Size.Width.ToString());
					writer.WriteAttributeString("height", textBox.Size.Height.ToString());
					writer.WriteAttributeString("multiline", "false");

					WriteCommandAttributes(writer, textBox);
				}
			}
			else if (component is TextBoxX textBoxX)
			{
				using (new XmlWriteElement(writer, "textBox"))
				{
					writer.WriteAttributeString("id", textBoxX.Name);
					writer.WriteAttributeString("width", textBoxX.Size.Width.ToString());
					writer.WriteAttributeString("height", textBoxX.Size.Height.ToString());
					writer.WriteAttributeString("multiline", textBoxX.Multiline ? "true" : "false");

					WriteCommandAttributes(writer, textBoxX);
				}
			}
		}
	}
}
