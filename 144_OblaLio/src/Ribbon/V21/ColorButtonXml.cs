/*
 * Finds or creates a color button for the element and always binds it to the "Color" command.
 */
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V21
{
	public class ColorButtonXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			ColorButton colorButton = DemandComponent<ColorButton>(parentSubItems, node);
			UICommandManager.Instance.SetUICommand(colorButton, "Color");
		}
	}
}
