/*
 * Reads and writes container elements as DotNetBar ItemContainer objects that group other ribbon
 * items. Read finds or creates the container by id and sets grouping, spacing, alignment and
 * orientation. It then passes each child element to ReadControl, which adds it to the container's
 * SubItems. Write emits the layout attributes and recurses into every sub item through
 * WriteControl.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml;

namespace OblaLio.Ribbon.V8
{
  using IComponent = System.ComponentModel.IComponent;
  public class ContainerXml : ItemXml
  {
    private const int defaultItemSpacing = 1;

    public void Read(SubItemsCollection parentSubItems, XmlNode node)
    {
      SubItemsCollection subItems = CreateContainer(parentSubItems, node).SubItems;
      foreach (XmlNode node1 in node.ChildNodes)
        ReadControl(subItems, node1);
    }

    private static ItemContainer CreateContainer(SubItemsCollection parentSubItems, XmlNode node)
    {
      ItemContainer instance = DemandComponent<ItemContainer>(parentSubItems, node);
      // A missing isGroup reads as an empty string, so the container is not a group; only true, in
      // any letter case, sets it.
      instance.BeginGroup = EqualNames(ReadAttribute(node, "isGroup"), "true");
      int itemSpacing = ReadSizeAttribute(node, "itemSpacing");
      // For example, a missing attribute gives -1 and so spacing 1, while itemSpacing="0" keeps 0.
      instance.ItemSpacing = itemSpacing >= 0 ? itemSpacing : 1;
      string attribute1 = ReadAttribute(node, "verticalAlign");
      if (!string.IsNullOrEmpty(attribute1))
      {
        // Each value is matched case-insensitively against the enum member name, so the lowercase
        // names that Write produces read back; unrecognised values leave the current alignment.
        if (EqualNames(attribute1, eVerticalItemsAlignment.Middle))
          instance.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
        else if (EqualNames(attribute1, eVerticalItemsAlignment.Top))
          instance.VerticalItemAlignment = eVerticalItemsAlignment.Top;
        else if (EqualNames(attribute1, eVerticalItemsAlignment.Bottom))
          instance.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
      }
      string attribute2 = ReadAttribute(node, "horizontalAlign");
      if (!string.IsNullOrEmpty(attribute2))
      {
        if (EqualNames(attribute2, eHorizontalItemsAlignment.Center))
          instance.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
        else if (EqualNames(attribute2, eHorizontalItemsAlignment.Left))
          instance.HorizontalItemAlignment = eHorizontalItemsAlignment.Left;
        else if (EqualNames(attribute2, eHorizontalItemsAlignment.Right))
          instance.HorizontalItemAlignment = eHorizontalItemsAlignment.Right;
      }
      string attribute3 = ReadAttribute(node, "layoutOrientation");
      if (!string.IsNullOrEmpty(attribute3))
      {
        if (EqualNames(attribute3, eOrientation.Vertical))
          instance.LayoutOrientation = eOrientation.Vertical;
        else if (EqualNames(attribute3, eOrientation.Horizontal))
          instance.LayoutOrientation = eOrientation.Horizontal;
      }
      // An absent resizeItemsToFit keeps the container's current setting.
      instance.ResizeItemsToFit = ReadBooleanAttribute(node, "resizeItemsToFit", instance.ResizeItemsToFit);
      return instance;
    }

    public void Write(XmlWriter writer, IComponent component)
    {
      ItemContainer itemContainer = (ItemContainer) component;
      using (new XmlWriteElement(writer, "container"))
      {
        writer.WriteAttributeString("id", itemContainer.Name);
        // Orientation, group flag and vertical alignment are always written in lowercase, which
        // the case-insensitive reads accept.
        writer.WriteAttributeString("layoutOrientation", itemContainer.LayoutOrientation.ToString().ToLower());
        writer.WriteAttributeString("isGroup", itemContainer.BeginGroup.ToString().ToLower());
        writer.WriteAttributeString("verticalAlign", itemContainer.VerticalItemAlignment.ToString().ToLower());
        // Spacing 1 is omitted because reading a missing itemSpacing yields 1 again.
        if (itemContainer.ItemSpacing != 1)
          writer.WriteAttributeString("itemSpacing", itemContainer.ItemSpacing.ToString().ToLower());
        foreach (BaseItem component1 in (CollectionBase) itemContainer.SubItems)
          WriteControl(writer, (IComponent) component1);
      }
    }
  }
}
