/*
 * Reads and writes ribbon check boxes. Read reuses the item with the node's id or appends a new
 * CheckBoxItem, then applies canCustomize and the command attributes. Write emits a checkBox
 * element with id, text and command attributes.
 */
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V23
{
  using IComponent = System.ComponentModel.IComponent;
  public class CheckBoxXml : ItemXml
  {
    public void Read(SubItemsCollection parentSubItems, XmlNode node) => CheckBoxXml.CreateCheckBox(parentSubItems, node);

    private static CheckBoxItem CreateCheckBox(SubItemsCollection parentSubItems, XmlNode node)
    {
      CheckBoxItem component = ItemXml.DemandComponent<CheckBoxItem>(parentSubItems, node);
      ItemXml.ReadCanCustomizeAttribute(node, (IComponent) component);
      ItemXml.ReadCommandAttributes(node, (IComponent) component);
      return component;
    }

    public void Write(XmlWriter writer, IComponent component)
    {
      CheckBoxItem checkBoxItem = component as CheckBoxItem;
      using (new XmlWriteElement(writer, "checkBox"))
      {
        writer.WriteAttributeString("id", checkBoxItem.Name);
        // On reading, ReadCommandAttributes takes label first and falls back to text. It uses
        // either one only when no command is bound.
        writer.WriteAttributeString("text", checkBoxItem.Text);
        ItemXml.WriteCommandAttributes(writer, (IComponent) checkBoxItem);
      }
    }
  }
}
