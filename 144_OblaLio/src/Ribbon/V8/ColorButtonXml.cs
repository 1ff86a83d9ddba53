/*
 * Reads colorButton elements by finding or creating a DotNetBar ColorButton for the id and
 * assigning it the command named Color.
 */
using DevComponents.DotNetBar;
using OblaLio.UICommands;
using System.ComponentModel;
using System.Xml;

namespace OblaLio.Ribbon.V8
{
  using IComponent = System.ComponentModel.IComponent;
  public class ColorButtonXml : ItemXml
  {
    public void Read(SubItemsCollection parentSubItems, XmlNode node)
    {
      UICommandManager.Instance.SetUICommand((IComponent) DemandComponent<ColorButton>(parentSubItems, node), "Color");
    }
  }
}
