/*
 * Reads and writes label elements as DotNetBar LabelItem objects, covering width, text, text
 * alignment and command attributes.
 */
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Xml;

namespace OblaLio.Ribbon.V8
{
  using IComponent = System.ComponentModel.IComponent;
  public class LabelXml : ItemXml
  {
    public void Read(SubItemsCollection parentSubItems, XmlNode node)
    {
      CreateLabel(parentSubItems, node);
    }

    private static LabelItem CreateLabel(SubItemsCollection parentSubItems, XmlNode node)
    {
      LabelItem instance = DemandComponent<LabelItem>(parentSubItems, node);
      ReadCanCustomizeAttribute(node, (IComponent) instance);
      ReadCommandAttributes(node, (IComponent) instance);
      int width = ReadSizeAttribute(node, "width");
      // Only a positive width is applied; an absent width gives -1 and is skipped.
      if (width > 0)
        instance.Width = Convert.ToInt32(width);
      // This is read after ReadCommandAttributes, so a non-empty text attribute overrides a label
      // attribute.
      string text = ReadAttribute(node, "text");
      if (!string.IsNullOrEmpty(text))
        instance.Text = text;
      string attribute = ReadAttribute(node, "align");
      if (!string.IsNullOrEmpty(attribute))
        instance.TextAlignment = (System.Drawing.StringAlignment) Enum.Parse(typeof (System.Drawing.StringAlignment), attribute, true);
      return instance;
    }

    public void Write(XmlWriter writer, IComponent component)
    {
      LabelItem labelItem = (LabelItem) component;
      using (new XmlWriteElement(writer, "label"))
      {
        writer.WriteAttributeString("id", labelItem.Name);
        writer.WriteAttributeString("width", labelItem.Size.Width.ToString());
        writer.WriteAttributeString("text", labelItem.Text);
        // Lowercase names parse back because Read ignores case.
        writer.WriteAttributeString("align", labelItem.TextAlignment.ToString().ToLower());
        WriteCommandAttributes(writer, (IComponent) labelItem);
      }
    }
  }
}
