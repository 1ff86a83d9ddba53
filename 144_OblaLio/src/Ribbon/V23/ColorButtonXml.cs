/*
 * Finds or appends a ColorButton for the node's id and always binds it to the Color command,
 * ignoring the node's other attributes.
 */
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V23
{
  public class ColorButtonXml : ItemXml
  {
    public void Read(SubItemsCollection parentSubItems, XmlNode node)
    {
      ColorButton colorButton = ItemXml.DemandComponent<ColorButton>(parentSubItems, node);
      UICommandManager.Instance.SetUICommand((System.ComponentModel.IComponent) colorButton, "Color");
    }
  }
}
