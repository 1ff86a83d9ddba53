using System;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V18
{
  using IComponent = System.ComponentModel.IComponent;
  public class RibbonTabXml : ItemXml
  {
    /// <summary>
    /// Shared by every reader, so tab indexes keep increasing across all tabs created, not per
    /// ribbon.
    /// </summary>
    public static int RibbonPanelTabIndex
    {
      get { return ribbonPanelTabIndex; }
      set { ribbonPanelTabIndex = value; }
    }

    private static int ribbonPanelTabIndex;

    public void Read(XmlNode node)
    {
      RibbonPanel tabPanel = CreateTab(node);
      using (new SuspendLayout(tabPanel, false))
      {
        RibbonGroupXml.GroupIndex = 1;
        foreach (XmlNode child in node.ChildNodes)
        {
          if (EqualNames(child.Name, "group"))
          {
            RibbonGroupXml xml = new RibbonGroupXml();
            xml.Read(tabPanel, child);
          }
        }
      }
    }

    /// <summary>
    /// A panel found under the id is reused, and padding, tabGroup and insertBefore then have no
    /// effect.
    /// </summary>
    private static RibbonPanel CreateTab(XmlNode node)
    {
      // Read the label and id for the new tab: 
      string label = ReadAttribute(node, "label");
      string id = ReadAttribute(node, "id");

      id = RibbonManager.GetSupersededTabId(id);

      RibbonPanel tabPanel = FindRibbonItem(id) as RibbonPanel;
      RibbonTabItem tabItem;
      if (tabPanel != null) tabItem = RibbonManager.GetTabItem(tabPanel);
      else
      {
        RibbonControl ribbon = RibbonManager.Instance.RibbonControl;

        tabPanel = new RibbonPanel();
        tabItem = new RibbonTabItem();
        tabItem.Name = id + "RibbonTabItem";
        tabItem.Text = label;
        tabItem.Panel = tabPanel;

        // Get the horizontal padding for the tab id and set the property. If no padding declared, use the default padding.
        string paddingHorizontal = ReadAttribute(node, "paddingHorizontal");
        if (!String.IsNullOrEmpty(paddingHorizontal))
          tabItem.PaddingHorizontal = Convert.ToInt32(paddingHorizontal);

        // Get the tab group name. If present, get the corresponding RibbonTabItemGroup and set the group for new tab.
        string group = ReadAttribute(node, "tabGroup");
        if (!String.IsNullOrEmpty(group))
        {
          // Only groups already in TabGroups can be found, so a tabGroups section must come before
          // the tabs section.
          RibbonTabItemGroup tabItemGroup = ribbon.TabGroups[group];
          if (tabItemGroup != null)
            tabItem.Group = tabItemGroup;
        }

        tabPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        tabPanel.Location = new System.Drawing.Point(0, 0);
        tabPanel.Size = new System.Drawing.Size(100, 100);
        tabPanel.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
        // Post-increment: a counter at 0 gives this panel 0 and leaves 1 for the next.
        tabPanel.TabIndex = RibbonPanelTabIndex++;
        tabPanel.Visible = true;
        ribbon.Controls.Add(tabPanel);

        // Read the insert position for the new tab. This should be the name of an existing tab:
        int position = -1;
        string insert = ReadAttribute(node, "insertBefore");
        if (!String.IsNullOrEmpty(insert))
        {
          for (int i = 0; i < ribbon.Items.Count; i++)
          {
            RibbonTabItem existing = ribbon.Items[i] as RibbonTabItem;
            if (existing != null)
            {
              // Tab items made here are named id + "RibbonTabItem", so to go before tab "Home" the
              // attribute must read "HomeRibbonTabItem".
              if (existing.Name == insert)
            {
                position = i;
                break;
              }
            }
          }
        }
        if (position == -1)
        {
          // Under 1.07 or older version the "start quick access tool bar" is the last tab. This forces it to be first:
          int startButtons = 2;
          position = 0;
          // Only the first Count - 2 items are examined, and position stops at the first one that
          // is neither the start button nor an ungrouped tab. E.g. [start button, A, grouped B, x,
          // y] gives 2, before B. With two or fewer items position is 0.
          for (int i = 0; i < ribbon.Items.Count - startButtons; i++)
          {
            position = i;
            // Do not insert the new tab between the Quick toobar or other tabs in a group:
            if (!(ribbon.Items[i] is Office2007StartButton))
            {
              RibbonTabItem existing = ribbon.Items[i] as RibbonTabItem;
              if (existing == null || existing.Group != null)
                break;
            }
            position = i + 1;
          }
        }
        ribbon.Items.Insert(position, tabItem);
      }

      // Always update the command because the position of the tab may have changed:
      using (new SuspendLayout(tabPanel, false))
      {
        tabPanel.Name = id;

        UICommand command = ReadCommandAttributes(node, tabItem);

        // An empty label keeps the command text. The panel's own Text is not set in this step.
        if (!String.IsNullOrEmpty(label))
        {
          if (command != null)
            command.Text = label;
        }
      }

      return tabPanel;
    }

    public void Write(XmlWriter writer, IComponent component)
    {
      RibbonPanel tab = (RibbonPanel)component;
      using (new XmlWriteElement(writer, "tab"))
      {
        writer.WriteAttributeString("id", tab.Name);

        RibbonTabItem tabItem = RibbonManager.GetTabItem(tab);
        writer.WriteAttributeString("label", tabItem.Text);

        WriteCommandAttributes(writer, tabItem);

        // Walks from the last control to the first, skipping children that are not RibbonBar.
        for (int i = tab.Controls.Count - 1; i >= 0; i--)
        {
          RibbonBar ribbonBar = tab.Controls[i] as RibbonBar;
          if (ribbonBar != null)
            new RibbonGroupXml().Write(writer, ribbonBar);
        }
      }
    }
  }
}
