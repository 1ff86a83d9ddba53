/*
 * Builds DevComponents RibbonBar groups from group XML elements and writes them back out. Read
 * gets a bar from CreateGroup, which either reuses a bar that RibbonManager already knows under
 * the same id or creates, places and styles a new one in the panel. Read then lets
 * ItemXml.ReadControl append one control per child element. Alignment, minimum width, spacing and
 * orientation from the attributes are applied to new and reused groups alike. Write emits the
 * group's attributes and then passes each child item to ItemXml.WriteControl. A static counter
 * shared by all instances numbers the tab order of newly created groups.
 */
namespace OblaLio.Ribbon.V14
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Xml;
  using DevComponents.DotNetBar;
  using OblaLio.Ribbon.V15;
  using OblaLio.UICommands;

  public class RibbonGroupXml : ItemXml
  {
    private const int defaultGroupItemSpacing = 7;

    /// <summary>
    /// Tab-order counter shared by every RibbonGroupXml instance and changed only by CreateGroup
    /// and the public setter.
    /// </summary>
    private static int groupIndex;

    public static int GroupIndex
    {
      get
      {
        return groupIndex;
      }
      set
      {
        groupIndex = value;
      }
    }

    /// <summary>
    /// Child elements are appended to the group's current items, so reading an id that already
    /// exists adds more controls to that group instead of replacing them. The panel is asked to
    /// resize to its contents only when the group was reused.
    /// </summary>
    public void Read(RibbonPanel panel, XmlNode node)
    {
      bool existing;
      RibbonBar group = CreateGroup(panel, node, out existing);
      SubItemsCollection SubItems = group.Items;

      XmlNodeList childNodes = node.ChildNodes;
      foreach (XmlNode childNode in childNodes)
      {
        ItemXml.ReadControl(SubItems, childNode);
      }

      if (existing)
      {
        RibbonManager.Instance.ResizeRibbonPanelToFitContents(panel);
      }
    }

    /// <summary>
    /// Looks the id up across the whole ribbon through FindRibbonItem. A hit that is not a
    /// RibbonBar counts as a miss, and a new bar is made. The out flag tells Read whether the bar
    /// was reused.
    /// </summary>
    private static RibbonBar CreateGroup(RibbonPanel panel, XmlNode node, out bool existing)
    {
      string id = ItemXml.ReadAttribute(node, "id");

      RibbonBar group = FindRibbonItem(id) as RibbonBar;
      if (group == null)
      {
        existing = false;

        string groupInsertBefore = ItemXml.ReadAttribute(node, "insertBefore");
        // Horizontal position for the new bar: the largest X among the panel's bars, or one less
        // than the X of the bar named by insertBefore. Example: with bars at X 0, 120 and 250 and
        // no insertBefore, this gives 250 and the new bar lands at 251. With insertBefore naming
        // the bar at 120, it gives 119 and the new bar lands at 120, the target's X.
        int lastGroupXLocation = 0;

        if (panel != null)
        {
          foreach (object o in panel.Controls)
          {
            RibbonBar ribbonBar = o as RibbonBar;
            if (ribbonBar != null)
            {
              if (ribbonBar.Name == groupInsertBefore)
              {
                lastGroupXLocation = ribbonBar.Location.X - 1;
                // Scanning stops at the target, so bars after it in Controls order do not affect
                // the position.
                break;
              }
              else
              {
                lastGroupXLocation = Math.Max(ribbonBar.Location.X, lastGroupXLocation);
              }
            }
          }
        }

        group = new RibbonBar();
        group.Name = id;
        group.Text = ItemXml.ReadAttribute(node, "label");

        string showOptionsButton = ItemXml.ReadAttribute(node, "showOptionsButton");
        if (!string.IsNullOrEmpty(showOptionsButton))
        {
          group.DialogLauncherVisible = ItemXml.EqualNames(showOptionsButton, "true");
        }

        if (panel != null)
        {
          // The bar is added to the panel before Location is set. With no panel, it is still
          // created and configured but left without a parent.
          panel.Controls.Add(group);
        }

        group.Location = new System.Drawing.Point(lastGroupXLocation + 1, 0);
        // The shared counter is advanced before use, so successive new groups get 1, 2, 3 and so
        // on across all panels.
        group.TabIndex = ++groupIndex;
        group.Name = id;
        group.Style = eDotNetBarStyle.Office2016;

        group.AutoOverflowEnabled = true;

        group.BackColor = Color.Transparent;
        group.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
        group.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
        group.Anchor = (AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) |
                          AnchorStyles.Left));
        group.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";

        group.UseSpecKeyTipsPositioning = true;
      }
      else
      {
        existing = true;
      }
      // From here on, settings apply to reused groups as well as new ones. ReadCommandAttributes
      // may bind a command or, when none is bound, set the label text.
      ItemXml.ReadCommandAttributes(node, group);

      string verticalAlign = ItemXml.ReadAttribute(node, "verticalAlign");
      if (!string.IsNullOrEmpty(verticalAlign))
      {
        // Values are compared case-insensitively against the enum member names, so "bottom"
        // matches Bottom. Any other value leaves the current alignment unchanged.
        if (ItemXml.EqualNames(verticalAlign, eVerticalItemsAlignment.Middle))
        {
          group.VerticalItemAlignment = eVerticalItemsAlignment.Middle;
        }
        else if (ItemXml.EqualNames(verticalAlign, eVerticalItemsAlignment.Bottom))
        {
          group.VerticalItemAlignment = eVerticalItemsAlignment.Bottom;
        }
        else if (ItemXml.EqualNames(verticalAlign, eVerticalItemsAlignment.Top))
        {
          group.VerticalItemAlignment = eVerticalItemsAlignment.Top;
        }
      }

      // ReadSizeAttribute returns -1 when the attribute is absent, so an absent, zero or negative
      // width leaves MinimumSize alone. The height of 0 sets no minimum height.
      int minimumWidth = ItemXml.ReadSizeAttribute(node, "minimumWidth");
      if (minimumWidth > 0)
      {
        group.MinimumSize = new Size(minimumWidth, 0);
      }

      string itemSpacing = ItemXml.ReadAttribute(node, "itemSpacing");
      if (!string.IsNullOrEmpty(itemSpacing))
      {
        // Convert.ToInt32 throws FormatException for non-numeric text, which aborts reading this
        // group.
        group.ItemSpacing = Convert.ToInt32(itemSpacing);
      }

      string layoutOrientation = ItemXml.ReadAttribute(node, "layoutOrientation");
      if (!string.IsNullOrEmpty(layoutOrientation))
      {
        if (ItemXml.EqualNames(layoutOrientation, eOrientation.Horizontal)) 
        { 
          group.LayoutOrientation = eOrientation.Horizontal;
        }
        else if (ItemXml.EqualNames(layoutOrientation, eOrientation.Vertical))
        {
          group.LayoutOrientation = eOrientation.Vertical;
        }
      }

      return group;
    }

    /// <summary>
    /// Expects a RibbonBar; any other component makes the cast throw InvalidCastException.
    /// </summary>
    public void Write(XmlWriter writer, IComponent component)
    {
      RibbonBar group = (RibbonBar)component;

      using (XmlWriteElement element = new XmlWriteElement(writer, "group"))
      {
        writer.WriteAttributeString("id", group.Name);
        writer.WriteAttributeString("label", group.Text);

        // Booleans and enum names are lower-cased, for example "true" and "horizontal", which
        // Read's case-insensitive comparisons accept.
        writer.WriteAttributeString("showOptionsButton", group.DialogLauncherVisible.ToString().ToLower());
        writer.WriteAttributeString("layoutOrientation", group.LayoutOrientation.ToString().ToLower());

        // A spacing equal to 7 is omitted, so only other spacings appear in the output.
        if (group.ItemSpacing != defaultGroupItemSpacing)
        { 
          writer.WriteAttributeString("itemSpacing", group.ItemSpacing.ToString());
        }

        // Every attribute, command ones included, is written before any child item, because
        // XmlWriter accepts no attributes once element content has started.
        ItemXml.WriteCommandAttributes(writer, group);

        foreach (BaseItem item in group.Items)
        {
          ItemXml.WriteControl(writer, item);
        }
      }
    }
  }
}
