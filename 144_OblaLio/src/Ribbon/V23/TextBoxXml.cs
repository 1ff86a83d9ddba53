using System.Xml;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using System.ComponentModel;

namespace OblaLio.Ribbon.V23
{
	using IComponent = System.ComponentModel.IComponent;
	/// <summary>
	/// This class defines how to read/write in XML a TextBoxX instance
	/// </summary>
	public class TextBoxXml : ItemXml
	{
		#region IItemXml Members

		/// <summary>
		/// Reads a XML node to create and add the child item to the parent
		/// </summary>
		/// <param name="parentSubItems">The parent SubItems collection</param>
		/// <param name="node">The XML node defining the child item</param>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			CreateTextBox(parentSubItems, node);
		}

		static void CreateTextBox(SubItemsCollection parentSubItems, XmlNode node)
		{
			// Multiline is read first because it decides both the text box mode and whether Enter
			// is suppressed below.
			bool multiline = ReadBooleanAttribute(node, "multiline");
			AutoSizeControlContainerItem autoSizeControlContainerItem = DemandComponent<AutoSizeControlContainerItem>(parentSubItems, node);

			TextBoxX textBox = new TextBoxX();
			textBox.Border.Class = "TextBoxBorder";
			textBox.Multiline = multiline;

			autoSizeControlContainerItem.Control = textBox;

			int width = ReadSizeAttribute(node, "width", -1);
			int height = ReadSizeAttribute(node, "height", -1);
			if (width > 0 || height > 0)
			{
				// A missing dimension keeps the control's size when only the other is positive.
				textBox.Size = new System.Drawing.Size(width > 0 ? width : textBox.Width, height > 0 ? height : textBox.Height);
			}

			autoSizeControlContainerItem.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);

			if (width > 0)
			{
				autoSizeControlContainerItem.PreferredWidth = width;
			}

			ReadCanCustomizeAttribute(node, autoSizeControlContainerItem);
			// Command attributes are bound to the inner TextBoxX, not to the container item.
			ReadCommandAttributes(node, textBox);

			if (!multiline)
			{
				// Enter is swallowed only for single-line boxes; multiline boxes need it for new
				// lines.
				textBox.KeyPress += textBox_KeyPress;
				textBox.Disposed += (sender, args) =>
				{
					textBox.KeyPress -= textBox_KeyPress;
				};
			}
		}

		static void textBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Writes the child item as a XML node in the parent XML node
		/// </summary>
		/// <param name="writer">The XML writer</param>
		/// <param name="component">The child item to write as XML</param>
		public void Write(XmlWriter writer, IComponent component)
		{
			// Two kinds of component are handled; any other type writes nothing.
			TextBoxItem textBoxItem = component as TextBoxItem;
			if (textBoxItem != null)
			{
				using (new XmlWriteElement(writer, "textBox"))
				{
					writer.WriteAttributeString("id", textBoxItem.Name);
					writer.WriteAttributeString("width", textBoxItem.Size.Width.ToString());
					writer.WriteAttributeString("height", textBoxItem.Size.Height.ToString());
					// TextBoxItem is always written as single-line.
					writer.WriteAttributeString("multiline", "false");
					WriteCommandAttributes(writer, textBoxItem);
				}
			}
			else
			{
				TextBoxX textBoxX = component as TextBoxX;
				if (textBoxX != null)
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

		#endregion
	}
}
