/*
 * Builds a text box from a textBox XML element by hosting a new TextBoxX control in an
 * AutoSizeControlContainerItem, then sizing and anchoring it and applying customize and command
 * attributes. Single-line boxes also get a KeyPress handler that swallows Enter. Write accepts
 * either a TextBoxItem or a TextBoxX and emits a textBox element with id, size, multiline flag and
 * command attributes.
 */
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.Ribbon.V14;
using OblaLio.UICommands;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;

namespace OblaLio.Ribbon.V10
{
	using IComponent = System.ComponentModel.IComponent;
	#region TextBox
	public class TextBoxXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			CreateTextBox(parentSubItems, node);
		}

		private static void CreateTextBox(SubItemsCollection parentSubItems, XmlNode node)
		{
			// This is read first because it decides whether the Enter handler is attached below.
			bool multiline = ReadBooleanAttribute(node, "multiline");

			AutoSizeControlContainerItem container = DemandComponent<AutoSizeControlContainerItem>(parentSubItems, node);
            TextBoxX textBox = new TextBoxX();
            textBox.Border.Class = "TextBoxBorder";
			textBox.Multiline = multiline;
            container.Control = textBox;

			int width = ReadSizeAttribute(node, "width");
			int height = ReadSizeAttribute(node, "height");
			// Either dimension alone is enough and the missing one keeps the control's current
			// value, e.g. width 150 with no height gives 150 by the current height.
			if (width > 0 || height > 0)
                textBox.Size = new System.Drawing.Size(width > 0 ? width : textBox.Width, height > 0 ? height : textBox.Height);

			container.AnchorRight = ReadBooleanAttribute(node, "anchorRight", false);

			// PreferredWidth is set only from an explicit width, so a height alone leaves it
			// untouched.
			if (width > 0)
				container.PreferredWidth = width;

			ReadCanCustomizeAttribute(node, container);
			ReadCommandAttributes(node, textBox);
			if (!multiline)
			{
				textBox.KeyPress += new KeyPressEventHandler(textBox_KeyPress);
				// Removing the handler with a new delegate works because delegates to the same
				// static method compare equal.
				textBox.Disposed += delegate
				{
                    textBox.KeyPress -= new KeyPressEventHandler(textBox_KeyPress);
				};
			}
		}

		static void textBox_KeyPress(object sender, KeyPressEventArgs e)
		{
            if (e.KeyChar == '\r')
            {
                // Marking '\r' (Enter) as handled stops the control's default processing of that
                // key.
                e.Handled = true;
            }
		}
		#region IXmlWriter Members

		public void Write(XmlWriter writer, IComponent component)
		{
			TextBoxItem item = component as TextBoxItem;
			if (item != null)
			{
				using (new XmlWriteElement(writer, "textBox"))
				{
					writer.WriteAttributeString("id", item.Name);
					writer.WriteAttributeString("width", item.Size.Width.ToString());
					writer.WriteAttributeString("height", item.Size.Height.ToString());
					// A TextBoxItem is always written as single-line.
					writer.WriteAttributeString("multiline", "false");
					WriteCommandAttributes(writer, item);
				}
				return;
			}
            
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

		#endregion
	}
	#endregion
}
