/*
 * Reads and writes tabGroup elements that map to RibbonTabItemGroup objects on the ribbon control
 * held by RibbonManager. CreateTabGroup reuses a group already registered under the id, or builds
 * a styled one and adds it to the control's TabGroups. Either way it then sets the title and the
 * command attributes. Write emits the id, label and command attributes.
 */
namespace OblaLio.Ribbon.V14
{
  using System.ComponentModel;
  using System.Drawing;
  using System.Xml;
  using DevComponents.DotNetBar;
  using OblaLio.Ribbon.V15;

  public class RibbonTabGroupXml : ItemXml
  {
    public void Read(XmlNode node)
    {
      RibbonTabItemGroup group = CreateTabGroup(node);
    }

    private static RibbonTabItemGroup CreateTabGroup(XmlNode node)
    {
      string id = ItemXml.ReadAttribute(node, "id");
      // A found item of another type is treated as missing, and a fresh group is created.
      RibbonTabItemGroup group = FindRibbonItem(id) as RibbonTabItemGroup;

      if (group == null)
      {
        group = new RibbonTabItemGroup();
        group.Name = id;
        // Fixed look for new groups: a vertical two-colour gradient, one-pixel solid borders on
        // all sides, rounded corners, and white centred text with a one-pixel black shadow.
        group.Style.BackColor = Color.FromArgb(174, 109, 148);
        group.Style.BackColor2 = Color.FromArgb(144, 72, 123);
        group.Style.BackColorGradientAngle = 90;
        group.Style.BorderBottom = eStyleBorderType.Solid;
        group.Style.BorderBottomWidth = 1;
        group.Style.BorderColor = Color.FromArgb(154, 58, 59);
        group.Style.BorderLeft = eStyleBorderType.Solid;
        group.Style.BorderLeftWidth = 1;
        group.Style.BorderRight = eStyleBorderType.Solid;
        group.Style.BorderRightWidth = 1;
        group.Style.BorderTop = eStyleBorderType.Solid;
        group.Style.BorderTopWidth = 1;
        group.Style.CornerType = eCornerType.Rounded;
        group.Style.TextAlignment = eStyleTextAlignment.Center;
        group.Style.TextColor = Color.White;
        group.Style.TextLineAlignment = eStyleTextAlignment.Near;
        group.Style.TextShadowColor = Color.Black;
        group.Style.TextShadowOffset = new Point(1, 1);
        RibbonManager.Instance.RibbonControl.TabGroups.Add(group);
      }

      // The title is overwritten on every read. An absent label gives an empty title, because
      // ReadAttribute returns an empty string.
      group.GroupTitle = ItemXml.ReadAttribute(node, "label");
      ItemXml.ReadCommandAttributes(node, group);
      return group;
    }

    public void Write(XmlWriter writer, IComponent component)
    {
      RibbonTabItemGroup group = (RibbonTabItemGroup)component;
      using (XmlWriteElement element = new XmlWriteElement(writer, "tabGroup"))
      {
        writer.WriteAttributeString("id", group.Name);
        writer.WriteAttributeString("label", group.GroupTitle);
        WriteCommandAttributes(writer, group);
      }
    }
  }
}
