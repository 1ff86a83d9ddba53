/*
 * Reads and writes comboBox elements as standalone DotNetBar ComboBoxItem objects. Read configures
 * the item from its attributes, then adds the label of each child item element to its list. Write
 * saves only id, width, itemHeight, type and the command attributes.
 */
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;

namespace OblaLio.Ribbon.V8
{
  using IComponent = System.ComponentModel.IComponent;
  public class ComboBoxXml : ItemXml
  {
    public void Read(SubItemsCollection parentSubItems, XmlNode node)
    {
      ComboBoxItem comboBox = CreateComboBox(parentSubItems, node);
      // Labels are appended to whatever the combo box already holds; other child elements and
      // empty labels are skipped.
      foreach (XmlNode node1 in node.ChildNodes)
      {
        if (EqualNames(node1.Name, "item"))
        {
          string attribute = ReadAttribute(node1, "label");
          if (!string.IsNullOrEmpty(attribute))
            comboBox.Items.Add((object) attribute);
        }
      }
    }

    private static ComboBoxItem CreateComboBox(SubItemsCollection parentSubItems, XmlNode node)
    {
      ComboBoxItem instance = DemandComponent<ComboBoxItem>(parentSubItems, node);
      instance.IsStandalone = true;
      ReadCommandAttributes(node, (IComponent) instance);
      string attribute1 = ReadAttribute(node, "width");
      // Convert.ToInt32 throws a FormatException on non-numeric text.
      if (!string.IsNullOrEmpty(attribute1))
        instance.ComboWidth = Convert.ToInt32(attribute1);
      string attribute2 = ReadAttribute(node, "itemHeight");
      if (!string.IsNullOrEmpty(attribute2))
        instance.ItemHeight = Convert.ToInt32(attribute2);
      string attribute3 = ReadAttribute(node, "type");
      // Any non-empty value other than font, compared case-insensitively, turns FontCombo off; the
      // "default" that Write emits relies on this.
      if (!string.IsNullOrEmpty(attribute3))
        instance.FontCombo = EqualNames(attribute3, "font");
      // An absent value, or any value but true, gives a fixed DropDownList, so text editing must
      // be asked for explicitly.
      bool textEditable = ReadBooleanAttribute(node, "textEditable");
      instance.DropDownStyle = textEditable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
      int dropDownHeight = ReadSizeAttribute(node, "dropDownHeight");
      if (dropDownHeight != -1)
        instance.DropDownHeight = dropDownHeight;
      return instance;
    }

    public void Write(XmlWriter writer, IComponent component)
    {
      ComboBoxItem comboBoxItem = (ComboBoxItem) component;
      using (new XmlWriteElement(writer, "comboBox"))
      {
        writer.WriteAttributeString("id", comboBoxItem.Name);
        writer.WriteAttributeString("width", comboBoxItem.ComboWidth.ToString());
        writer.WriteAttributeString("itemHeight", comboBoxItem.ItemHeight.ToString());
        writer.WriteAttributeString("type", comboBoxItem.FontCombo ? "font" : "default");
        WriteCommandAttributes(writer, (IComponent) comboBoxItem);
      }
    }
  }
}
