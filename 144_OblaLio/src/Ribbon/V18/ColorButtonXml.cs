/*
 * Reads a "colorButton" element into a ColorButton found or created by id and binds it to the
 * "Color" command.
 */
using System.Xml;
using DevComponents.DotNetBar;
using System.Xml.XPath;

namespace OblaLio.Ribbon.V18
{
	public class ColorButtonXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			var colorButton = DemandComponent<ColorButton>(parentSubItems, node);
			OblaLio.UICommands.UICommandManager.Instance.SetUICommand(colorButton, "Color");
		}
	}
}
