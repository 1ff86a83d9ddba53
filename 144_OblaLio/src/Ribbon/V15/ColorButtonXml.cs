/*
 * Reads a color button node into a ColorButton and always binds it to the UI command named
 * "Color".
 */
namespace OblaLio.Ribbon.V15
{
    using DevComponents.DotNetBar;
    using OblaLio.UICommands;
    using System.Xml;

    public class ColorButtonXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            ColorButton component = DemandComponent<ColorButton>(parentSubItems, node);
            UICommandManager.Instance.SetUICommand(component, "Color");
        }
    }
}
