/*
 * Creates or reuses a ControlContainerItem for a controlContainer element and makes it resizable,
 * stretched and not customizable, whatever the attributes say. Its child nodes are then read into
 * its SubItems. Write emits only the id, with no children or command attributes.
 */
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V20
{
	public class ControlContainerXml : ItemXml
	{
		public void Read( SubItemsCollection parentSubItems, XmlNode node ) 
		{
			DevComponents.DotNetBar.SubItemsCollection subItems = CreateControlContainerItem( parentSubItems, node ).SubItems;
			foreach ( XmlNode childNode in node.ChildNodes ) {
				ReadControl( subItems, childNode );
			}
		}

		/// <summary>
		/// These three settings are applied again on every read, including to an item found by id.
		/// </summary>
		private static ControlContainerItem CreateControlContainerItem( SubItemsCollection parentSubItems, XmlNode node )
		{
			ControlContainerItem controlContainer = DemandComponent<ControlContainerItem>( parentSubItems, node );
			controlContainer.AllowItemResize = true;
			controlContainer.CanCustomize = false;
			controlContainer.Stretch = true;

			return controlContainer;
		}

		public void Write( System.Xml.XmlWriter writer, System.ComponentModel.IComponent component )
		{
			ControlContainerItem controlContainerItem = (ControlContainerItem)component;
			using ( new XmlWriteElement( writer, "controlContainer" ) ) {
				writer.WriteAttributeString( "id", controlContainerItem.Name );
			}
		}
	}
}
