/*
 * Reads and writes galleryContainer elements as DotNetBar GalleryContainer objects. Read sets the
 * default and minimum sizes, the popup flag and the command attributes, then reads each child
 * element into the gallery's SubItems. Write saves those same values and recurses into every sub
 * item.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml;

namespace OblaLio.Ribbon.V8
{
  using IComponent = System.ComponentModel.IComponent;
  public class GalleryContainerXml : ItemXml
  {
    public void Read(SubItemsCollection parentSubItems, XmlNode node)
    {
      SubItemsCollection subItems = CreateGalleryContainer(parentSubItems, node).SubItems;
      foreach (XmlNode node1 in node.ChildNodes)
        ReadControl(subItems, node1);
    }

    private static GalleryContainer CreateGalleryContainer(SubItemsCollection parentSubItems, XmlNode node)
    {
      GalleryContainer instance = DemandComponent<GalleryContainer>(parentSubItems, node);
      int width = ReadSizeAttribute(node, "width");
      int height = ReadSizeAttribute(node, "height");
      // A size is applied only when both dimensions are positive; width="120" with height missing
      // (-1) or "0" leaves DefaultSize unchanged.
      if (width > 0 && height > 0)
        instance.DefaultSize = new System.Drawing.Size(width, height);
      int minimumWidth = ReadSizeAttribute(node, "minimumWidth");
      int minimumHeight = ReadSizeAttribute(node, "minimumHeight");
      if (minimumWidth > 0 && minimumHeight > 0)
        instance.MinimumSize = new System.Drawing.Size(minimumWidth, minimumHeight);
      string attribute = ReadAttribute(node, "popup");
      // Convert.ToBoolean accepts true or false in any letter case and throws a FormatException on
      // anything else, unlike ReadBooleanAttribute.
      if (!string.IsNullOrEmpty(attribute))
        instance.EnableGalleryPopup = Convert.ToBoolean(attribute);
      ReadCommandAttributes(node, (IComponent) instance);
      return (GalleryContainer) instance;
    }

    public void Write(XmlWriter writer, IComponent component)
    {
      GalleryContainer galleryContainer = (GalleryContainer) component;
      using (new XmlWriteElement(writer, "galleryContainer"))
      {
        writer.WriteAttributeString("id", galleryContainer.Name);
        // Both sizes are always written, so a zero dimension here is skipped when read back.
        writer.WriteAttributeString("width", ((System.Drawing.Size) galleryContainer.DefaultSize).Width.ToString());
        writer.WriteAttributeString("height", ((System.Drawing.Size) galleryContainer.DefaultSize).Height.ToString());
        writer.WriteAttributeString("minimumWidth", ((System.Drawing.Size) galleryContainer.MinimumSize).Width.ToString());
        writer.WriteAttributeString("minimumHeight", ((System.Drawing.Size) galleryContainer.MinimumSize).Height.ToString());
        // Written as lowercase true or false, which Convert.ToBoolean reads back.
        writer.WriteAttributeString("popup", galleryContainer.EnableGalleryPopup.ToString().ToLower());
        WriteCommandAttributes(writer, (IComponent) galleryContainer);
        foreach (BaseItem component1 in (CollectionBase) galleryContainer.SubItems)
          WriteControl(writer, (IComponent) component1);
      }
    }
  }
}
