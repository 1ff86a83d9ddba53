/*
 * Gets or adds a ColorButton by the element's id and binds it to the command named Color. No other
 * attribute is read.
 */
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V20
{
	public class ColorButtonXml : ItemXml
	{
		public void Read( SubItemsCollection parentSubItems, XmlNode node )
		{
			ColorButton colorButton = DemandComponent<ColorButton>( parentSubItems, node );
			UICommandManager.Instance.SetUICommand( colorButton, "Color" );
		}
	}
}
