/*
 * Maps a radioButton XML element onto a CheckBoxItem drawn in radio button style, applying
 * customize and command attributes. Write emits the item back with its id, text and command
 * attributes.
 */
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.Ribbon.V14;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V10
{
	using IComponent = System.ComponentModel.IComponent;
	#region RadioButton
	public class RadioButtonXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			CreateRadioButton(parentSubItems, node);
		}

		private static CheckBoxItem CreateRadioButton(SubItemsCollection parentSubItems, XmlNode node)
		{
			CheckBoxItem item = DemandComponent<CheckBoxItem>(parentSubItems, node);
			// The radio look comes only from this style, because the item type is the same one a
			// check box uses.
			item.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			ReadCanCustomizeAttribute(node, item);
			ReadCommandAttributes(node, item);

			return item;
		}
		#region IXmlWriter Members

		public void Write(XmlWriter writer, IComponent component)
		{
			CheckBoxItem item = component as CheckBoxItem;
			using (new XmlWriteElement(writer, "radioButton"))
			{
				writer.WriteAttributeString("id", item.Name);
				writer.WriteAttributeString("text", item.Text);
				WriteCommandAttributes(writer, item);
			}
		}

		#endregion
	}
	#endregion
}
