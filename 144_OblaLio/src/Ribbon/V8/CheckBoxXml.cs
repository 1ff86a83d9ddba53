/*
 * Reads and writes checkBox elements as DotNetBar CheckBoxItem objects, reusing an existing item
 * with the same id or adding a new one to the parent.
 */
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Xml;

namespace OblaLio.Ribbon.V8
{
  using IComponent = System.ComponentModel.IComponent;
  public class CheckBoxXml : ItemXml
  {
    public void Read(SubItemsCollection parentSubItems, XmlNode node)
    {
      CreateCheckBox(parentSubItems, node);
    }

    private static CheckBoxItem CreateCheckBox(SubItemsCollection parentSubItems, XmlNode node)
    {
      CheckBoxItem instance = DemandComponent<CheckBoxItem>(parentSubItems, node);
      // Text is set before ReadCommandAttributes, so a non-empty label attribute, applied there,
      // overrides it.
      XmlAttribute textAttribute = node.Attributes["text"];
      if (textAttribute != null)
        instance.Text = textAttribute.Value;
      ReadCanCustomizeAttribute(node, (IComponent) instance);
      ReadCommandAttributes(node, (IComponent) instance);
      return instance;
    }

    public void Write(XmlWriter writer, IComponent component)
    {
      CheckBoxItem checkBoxItem = component as CheckBoxItem;
      using (new XmlWriteElement(writer, "checkBox"))
      {
        writer.WriteAttributeString("id", checkBoxItem.Name);
        // Saved as "text"; CreateCheckBox reads it back on
        // load.
        writer.WriteAttributeString("text", checkBoxItem.Text);
        // Writes the bound command name and any string Tag as commandAttributes.
        WriteCommandAttributes(writer, (IComponent) checkBoxItem);
      }
    }
  }
}
