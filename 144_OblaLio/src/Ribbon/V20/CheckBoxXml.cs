/*
 * Reads a checkBox element into a CheckBoxItem, found by id or added to the parent, and applies
 * its canCustomize and command attributes. Write emits the item's id, text and command attributes.
 */
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;
using System.ComponentModel;

namespace OblaLio.Ribbon.V20
{
	public class CheckBoxXml : ItemXml
	{
		public void Read( SubItemsCollection parentSubItems, XmlNode node )
		{
			CheckBoxItem item = CreateCheckBox( parentSubItems, node );
		}

		/// <summary>
		/// ReadCommandAttributes sets the item's text from the label or text attribute only when no
		/// command is bound.
		/// </summary>
		private static CheckBoxItem CreateCheckBox( SubItemsCollection parentSubItems, XmlNode node )
		{
			CheckBoxItem item = DemandComponent<CheckBoxItem>( parentSubItems, node );
			ReadCanCustomizeAttribute( node, item );
			ReadCommandAttributes( node, item );

			return item;
		}

		public void Write( System.Xml.XmlWriter writer, System.ComponentModel.IComponent component )
		{
			CheckBoxItem item = (CheckBoxItem)component;
			using ( new XmlWriteElement( writer, "checkBox" ) ) {
				writer.WriteAttributeString( "id", item.Name );
				writer.WriteAttributeString( "text", item.Text );

				WriteCommandAttributes( writer, item );
			}
		}
	}
}
