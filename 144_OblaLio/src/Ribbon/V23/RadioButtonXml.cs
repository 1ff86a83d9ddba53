using System.Xml;
using DevComponents.DotNetBar;
using System.ComponentModel;

namespace OblaLio.Ribbon.V23
{
	using IComponent = System.ComponentModel.IComponent;
	/// <summary>
	/// This class defines how to read/write in XML a CheckBoxItem instance trough RadioButtonXml XML
	/// </summary>
	public class RadioButtonXml : ItemXml
	{
		#region IItemXml Members

		/// <summary>
		/// Reads a XML node to create and add the child item to the parent
		/// </summary>
		/// <param name="parentSubItems">The parent SubItems collection</param>
		/// <param name="node">The XML node defining the child item</param>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			CreateRadioButton(parentSubItems, node);
		}

		static CheckBoxItem CreateRadioButton(SubItemsCollection parentSubItems, XmlNode node)
		{
			CheckBoxItem checkBoxItem = DemandComponent<CheckBoxItem>(parentSubItems, node);
			// Radio behavior comes only from the check box style; grouping between items is not
			// set here.
			checkBoxItem.CheckBoxStyle = eCheckBoxStyle.RadioButton;

			ReadCanCustomizeAttribute(node, checkBoxItem);
			ReadCommandAttributes(node, checkBoxItem);

			return checkBoxItem;
		}

		/// <summary>
		/// Writes the child item as a XML node in the parent XML node
		/// </summary>
		/// <param name="writer">The XML writer</param>
		/// <param name="component">The child item to write as XML</param>
		public void Write(XmlWriter writer, IComponent component)
		{
			// The `as` cast gives null for another type, and the Name access below would then
			// throw NullReferenceException.
			CheckBoxItem itemRadioButton = component as CheckBoxItem;
			using (new XmlWriteElement(writer, "radioButton"))
			{
				writer.WriteAttributeString("id", itemRadioButton.Name);
				writer.WriteAttributeString("text", itemRadioButton.Text);
				WriteCommandAttributes(writer, itemRadioButton);
			}
		}

		#endregion
	}
}
