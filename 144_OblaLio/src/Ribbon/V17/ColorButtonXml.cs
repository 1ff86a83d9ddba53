/*
 * Gets or appends a ColorButton by id and binds it to the "Color" UI command, whatever command
 * attribute the element carries.
 */
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V17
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
