/*
 * Finds or appends the ColorButton named by id and binds it to the Color UI command; no other
 * attribute is read.
 */
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;
namespace OblaLio.Ribbon.V22
{
	public class ColorButtonXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			ColorButton colorButton = ItemXml.DemandComponent<ColorButton>(parentSubItems, node);
			UICommandManager.Instance.SetUICommand(colorButton, "Color");
		}
	}
}
