/*
 * Reads and writes ribbon buttons as XML button elements. Read finds an existing ribbon item by
 * id, or creates a plain or text-truncating button and places it among its parent's sub-items. It
 * then applies the node's attributes and hands each child node to the shared control dispatcher,
 * so nested items go into the button's own sub-items. Write does the reverse: it emits id, label,
 * style, group, size and command attributes, then each sub-item through the shared writer.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V23
{
  using IComponent = System.ComponentModel.IComponent;
  public class ButtonXml : ItemXml
  {
    public void Read(SubItemsCollection parentSubItems, XmlNode node)
    {
      SubItemsCollection subItems = ButtonXml.CreateButton(parentSubItems, node).SubItems;
      // Children are read after the button's own attributes and go into its SubItems, so menus can
      // nest to any depth.
      foreach (XmlNode childNode in node.ChildNodes)
        ItemXml.ReadControl(subItems, childNode);
    }

    private static void InsertItem(SubItemsCollection parentSubItems, XmlNode node, ButtonItem button)
    {
      // -1 means no insertion point was found, and the button is appended.
      int insertIndex = -1;
      string attributeName = ItemXml.ReadAttribute(node, "insertBefore");
      if (!string.IsNullOrEmpty(attributeName))
      {
        for (int index = 0; index < parentSubItems.Count; ++index)
        {
          BaseItem subItem = parentSubItems[index];
          // Only ButtonItem siblings are matched, by exact case-sensitive name, and the first
          // match wins. A missing or unmatched insertBefore id falls back to appending.
          if (subItem is ButtonItem buttonItem && buttonItem.Name == attributeName)
          {
            insertIndex = index;
            break;
          }
        }
      }
      if (insertIndex == -1)
        parentSubItems.Add((BaseItem) button);
      else
        parentSubItems.Insert(insertIndex, (BaseItem) button);
    }

    private static ButtonItem CreateButton(SubItemsCollection parentSubItems, XmlNode node)
    {
      string name = ItemXml.ReadAttribute(node, "id");
      // An existing item with this id is reused and updated in place, and it is not inserted
      // again. An item of another type casts to null, so a new button is created.
      ButtonItem component = ItemXml.FindRibbonItem(name) as ButtonItem;
      if (component == null)
      {
        // ReadIntegerAttribute returns -1 when the attribute is absent, so only a positive
        // maximumLength selects the truncating button. Zero or a negative value gives a plain
        // ButtonItem.
        int maximumLength = ItemXml.ReadIntegerAttribute(node, "maximumLength");
        if (maximumLength > 0)
        {
          TruncatedButtonItem truncatedButtonItem = new TruncatedButtonItem();
          truncatedButtonItem.Name = name;
          component = truncatedButtonItem;
          ((TruncatedButtonItem) component).MaxTextLength = maximumLength;
        }
        else
        {
          ButtonItem buttonItem = new ButtonItem();
          buttonItem.Name = name;
          component = buttonItem;
        }
        ButtonXml.InsertItem(parentSubItems, node, component);
      }
      string size = ItemXml.ReadAttribute(node, "size");
      if (!string.IsNullOrEmpty(size))
      {
        if (ItemXml.EqualNames(size, "large"))
        {
          component.ImagePosition = eImagePosition.Top;
          // The large size also stores a format attribute in Tag. The tag attribute below and then
          // commandAttributes can each replace it, because they run later.
          component.Tag = UICommandFormatAttributes.LargeImage;
        }
        else if (ItemXml.EqualNames(size, "small"))
          component.ImagePosition = eImagePosition.Left;
      }
      string tag = ItemXml.ReadAttribute(node, "tag");
      if (!string.IsNullOrEmpty(tag))
        component.Tag = tag;
      ItemXml.ReadCanCustomizeAttribute(node, (IComponent) component);
      ItemXml.ReadCommandAttributes(node, (IComponent) component);
      string style = ItemXml.ReadAttribute(node, "style");
      if (!string.IsNullOrEmpty(style))
      {
        if (ItemXml.EqualNames(style, eButtonStyle.Default))
          component.ButtonStyle = eButtonStyle.Default;
        else if (ItemXml.EqualNames(style, eButtonStyle.ImageAndText))
          component.ButtonStyle = eButtonStyle.ImageAndText;
        else if (ItemXml.EqualNames(style, eButtonStyle.TextOnlyAlways))
          component.ButtonStyle = eButtonStyle.TextOnlyAlways;
      }
      // isGroup falls back to false, so a reused button loses its BeginGroup unless the XML sets
      // it. The other boolean attributes fall back to the button's current value.
      component.BeginGroup = ItemXml.ReadBooleanAttribute(node, "isGroup", false);
      component.RibbonWordWrap = ItemXml.ReadBooleanAttribute(node, "wordWrap", component.RibbonWordWrap);
      int imagePaddingVertical = ItemXml.ReadSizeAttribute(node, "imagePaddingVertical");
      // ReadSizeAttribute returns -1 for an absent attribute, which leaves the padding untouched.
      // A non-numeric value throws FormatException.
      if (imagePaddingVertical != -1)
        component.ImagePaddingVertical = imagePaddingVertical;
      int imagePaddingHorizontal = ItemXml.ReadSizeAttribute(node, "imagePaddingHorizontal");
      if (imagePaddingHorizontal != -1)
        component.ImagePaddingHorizontal = imagePaddingHorizontal;
      component.AutoExpandOnClick = ItemXml.ReadBooleanAttribute(node, "autoExpandOnClick", component.AutoExpandOnClick);
      component.AutoCollapseOnClick = ItemXml.ReadBooleanAttribute(node, "autoCollapseOnClick", component.AutoCollapseOnClick);
      return component;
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
          // The image width decides the size: under 32 writes small, exactly 32 writes large, and
          // wider images write no size at all.
          if (buttonItem.Image.Width < 32)
            writer.WriteAttributeString("size", "small");
          else if (buttonItem.Image.Width == 32)
            writer.WriteAttributeString("size", "large");
        }
        ItemXml.WriteCommandAttributes(writer, (IComponent) buttonItem);
        // Sub-items are written as nested elements, so Read rebuilds them as children of this
        // button.
        foreach (BaseItem subItem in (CollectionBase) buttonItem.SubItems)
          ItemXml.WriteControl(writer, (IComponent) subItem);
      }
    }
  }
}
