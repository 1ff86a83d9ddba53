/*
 * Maps ribbon button elements to DotNetBar ButtonItem objects and back. Read finds or creates the
 * button by id and applies its attributes. It then hands every child element to ReadControl, so
 * nested items land in the button's SubItems. Write emits a button element and recurses through
 * WriteControl for each sub item. A missing attribute generally leaves the button's current value
 * in place, except isGroup, which falls back to false.
 */
using DevComponents.DotNetBar;
using OblaLio.UICommands;
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml;

namespace OblaLio.Ribbon.V8
{
  using IComponent = System.ComponentModel.IComponent;
  public class ButtonXml : ItemXml
  {
    public void Read(SubItemsCollection parentSubItems, XmlNode node)
    {
      // Children are read only after the button exists, because their parent collection is the
      // button's own SubItems.
      SubItemsCollection subItems = CreateButton(parentSubItems, node).SubItems;
      foreach (XmlNode node1 in node.ChildNodes)
        ReadControl(subItems, node1);
    }

    private static ButtonItem CreateButton(SubItemsCollection parentSubItems, XmlNode node)
    {
      ButtonItem instance = DemandComponent<ButtonItem>(parentSubItems, node);
      string attribute1 = ReadAttribute(node, "size");
      if (!string.IsNullOrEmpty(attribute1))
      {
        // Tag may be assigned up to three times, in this order: the large-image marker here, then
        // a tag attribute, then a non-empty commandAttributes string inside ReadCommandAttributes;
        // the last one present wins.
        if (EqualNames(attribute1, "large"))
        {
          instance.ImagePosition = eImagePosition.Top;
          instance.Tag = (object) UICommandFormatAttributes.LargeImage;
        }
        else if (EqualNames(attribute1, "small"))
          instance.ImagePosition = eImagePosition.Left;
      }
      string attribute2 = ReadAttribute(node, "tag");
      if (!string.IsNullOrEmpty(attribute2))
        instance.Tag = (object) attribute2;
      ReadCanCustomizeAttribute(node, (IComponent) instance);
      ReadCommandAttributes(node, (IComponent) instance);
      string attribute3 = ReadAttribute(node, "style");
      // The style is compared case-insensitively with the enum member name, so "imageandtext"
      // selects ImageAndText; an unknown style is ignored.
      if (!string.IsNullOrEmpty(attribute3))
      {
        if (EqualNames(attribute3, eButtonStyle.Default))
          instance.ButtonStyle = eButtonStyle.Default;
        else if (EqualNames(attribute3, eButtonStyle.TextOnlyAlways))
          instance.ButtonStyle = eButtonStyle.TextOnlyAlways;
        else if (EqualNames(attribute3, eButtonStyle.ImageAndText))
          instance.ButtonStyle = eButtonStyle.ImageAndText;
      }
      instance.BeginGroup = ReadBooleanAttribute(node, "isGroup", false);
      instance.RibbonWordWrap = ReadBooleanAttribute(node, "wordWrap", instance.RibbonWordWrap);
      int imagePaddingVertical = ReadSizeAttribute(node, "imagePaddingVertical");
      // -1 means the attribute was absent; an explicit -1 in the XML is treated the same way.
      if (imagePaddingVertical != -1)
        instance.ImagePaddingVertical = imagePaddingVertical;
      int imagePaddingHorizontal = ReadSizeAttribute(node, "imagePaddingHorizontal");
      if (imagePaddingHorizontal != -1)
        instance.ImagePaddingHorizontal = imagePaddingHorizontal;
      instance.AutoExpandOnClick = ReadBooleanAttribute(node, "autoExpandOnClick", instance.AutoExpandOnClick);
      return instance;
    }

    public void Write(XmlWriter writer, IComponent component)
    {
      ButtonItem buttonItem = component as ButtonItem;
      using (new XmlWriteElement(writer, "button"))
      {
        writer.WriteAttributeString("id", buttonItem.Name);
        writer.WriteAttributeString("label", buttonItem.Text);
        if (buttonItem.ButtonStyle != eButtonStyle.Default)
          writer.WriteAttributeString("style", buttonItem.ButtonStyle.ToString().ToLower());
        if (buttonItem.BeginGroup)
          writer.WriteAttributeString("isGroup", "true");
        if (buttonItem.Image != null)
        {
          // The size is inferred from the image width: a 16-pixel-wide image writes small, a
          // 32-pixel one writes large, and a wider one writes no size.
          if (buttonItem.Image.Width < 32)
            writer.WriteAttributeString("size", "small");
          else if (buttonItem.Image.Width == 32)
            writer.WriteAttributeString("size", "large");
        }
        WriteCommandAttributes(writer, (IComponent) buttonItem);
        foreach (BaseItem component1 in (CollectionBase) buttonItem.SubItems)
          WriteControl(writer, (IComponent) component1);
      }
    }
  }
}
