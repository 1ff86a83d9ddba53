/*
 * Obtains or creates the ColorButton named by the element's id and always binds it to the command
 * named "Color". No other attributes are read.
 */
using System.Xml;

using DevComponents.DotNetBar;

using OblaLio.UICommands;

using static OblaLio.Ribbon.V19.ItemXml;

namespace OblaLio.Ribbon.V19
{
    public class ColorButtonXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            var colorButton = DemandComponent<ColorButton>(parentSubItems, node);
            UICommandManager.Instance.SetUICommand(colorButton, "Color");
        }
    }
}
