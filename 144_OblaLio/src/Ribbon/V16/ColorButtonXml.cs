/*
 * Reuses or creates a color button by id and always binds it to the "Color" UI command; no other
 * attribute of the element is read.
 */
using System.Xml;

using DevComponents.DotNetBar;

using OblaLio.UICommands;

namespace OblaLio.Ribbon.V16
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
