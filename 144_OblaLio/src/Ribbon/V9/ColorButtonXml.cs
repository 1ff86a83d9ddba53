/*
 * Reads a colorButton element by fetching or adding a ColorButton under the parent and binding it
 * to the command named Color; no other attributes are read.
 */
#region Using directives

using DevComponents.DotNetBar;

using System.Xml;

#endregion

namespace OblaLio.Ribbon.V9
{
    public class ColorButtonXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            ColorButton control = DemandComponent<ColorButton>(parentSubItems, node);
            UICommands.UICommandManager.Instance.SetUICommand(control, "Color");
        }
    }
}
