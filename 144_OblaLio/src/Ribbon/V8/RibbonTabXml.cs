/*
 * Builds or updates a ribbon tab from a tab XML element and writes an existing tab back out as
 * XML. Read gets a panel from CreateTab, then reads each group child into it while layout is
 * suspended. CreateTab reuses the panel registered under the id as mapped by
 * RibbonManager.GetSupersededTabId. Otherwise it creates a panel and tab button, applies the
 * optional horizontal padding and tab group, adds the panel to the ribbon control and inserts the
 * button among the ribbon items. Write emits the id, label, command attributes and one group
 * element per RibbonBar.
 */
using System;
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.Ribbon.V9;
using OblaLio.UICommands;
using System.Windows.Forms;
using System.Drawing;

namespace OblaLio.Ribbon.V8
{
    using IComponent = System.ComponentModel.IComponent;
    public class RibbonTabXml : ItemXml
    {
        public void Read(XmlNode node)
        {
            RibbonPanel item = CreateTab(node);
            using (new SuspendLayout(item, false))
            {
                // GroupIndex is static and shared, so setting it here restarts it at 1 for every
                // tab that is read.
                RibbonGroupXml.GroupIndex = 1;
                foreach (XmlNode child in node.ChildNodes)
                {
                    if (EqualNames(child.Name, "group"))
                    {
                        RibbonGroupXml xml2 = new RibbonGroupXml();
                        xml2.Read(item, child);
                    }
                }
            }
        }

        private static RibbonPanel CreateTab(XmlNode node)
        {
            string label = ReadAttribute(node, "label");
            string name = ReadAttribute(node, "id");
            name = RibbonManager.GetSupersededTabId(name);
            // When this is non-null the tab already exists. Padding, tab group and position are
            // then left alone, and only the name, command attributes and label below are applied.
            RibbonPanel item = FindRibbonItem(name) as RibbonPanel;
            RibbonTabItem tabButton;
            if (item != null)
            {
                tabButton = RibbonManager.GetTabItem(item);
            }
            else
            {
                RibbonControl parent = RibbonManager.Instance.RibbonControl;
                item = new RibbonPanel();
                tabButton = new RibbonTabItem();
                // The button name is the id plus a suffix, so id "home" gives "homeRibbonTabItem".
                // Other tabs' insertBefore values must use this button name.
                tabButton.Name = name + "RibbonTabItem";
                tabButton.Text = label;
                tabButton.Panel = item;
                string padding = ReadAttribute(node, "paddingHorizontal");
                if (!string.IsNullOrEmpty(padding))
                {
                    // Convert.ToInt32 throws on text that is not a number, such as "4px", or that
                    // is out of int range. The exception ends the read before the panel is added.
                    tabButton.PaddingHorizontal = Convert.ToInt32(padding);
                }
                string tabGroup = ReadAttribute(node, "tabGroup");
                if (!string.IsNullOrEmpty(tabGroup))
                {
                    // A non-empty tabGroup puts the new tab into the ribbon's
                    // "standardHoleRibbonTabItemGroup" group when TabGroups has it; without that
                    // group the tab stays ungrouped.
                    RibbonTabItemGroup group = parent.TabGroups["standardHoleRibbonTabItemGroup"];
                    if (group != null)
                    {
                        tabButton.Group = group;
                    }
                }
                item.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
                item.Dock = DockStyle.Fill;
                item.Location = new Point(0, 0);
                item.Size = new Size(100, 100);
                item.Padding = new Padding(3, 0, 3, 3);
                // Each new panel takes the shared counter's value and advances it, so successive
                // new panels get rising TabIndex values.
                item.TabIndex = RibbonPanelTabIndex++;
                item.Visible = true;
                parent.Controls.Add(item);
                int tabIndex = -1;
                string beforeTabId = ReadAttribute(node, "insertBefore");
                if (!string.IsNullOrEmpty(beforeTabId))
                {
                    // Only RibbonTabItem entries are compared, and the first name match wins. An
                    // unmatched insertBefore leaves tabIndex at -1.
                    for (int i = 0; i < parent.Items.Count; i++)
                    {
                        RibbonTabItem item2 = parent.Items[i] as RibbonTabItem;
                        if ((item2 != null) && (item2.Name == beforeTabId))
                        {
                            tabIndex = i;
                            break;
                        }
                    }
                }
                if (tabIndex == -1)
                {
                    const int rightTabCount = 2;
                    tabIndex = Math.Max(0, parent.Items.Count - rightTabCount);
                    // Only the items before the last two are scanned. With [start button, Home,
                    // Insert, A, B] the default is 3; because Home and Insert are ungrouped, the
                    // tab goes at 3. Had Insert been in a tab group, the tab would go at 2.
                    for (int i = 0; i < parent.Items.Count - rightTabCount; i++)
                    {
                        if (!(parent.Items[i] is Office2007StartButton))
                        {
                            RibbonTabItem item4 = parent.Items[i] as RibbonTabItem;
                            // The scan stops at the first item that is not a tab or is a grouped
                            // tab. New ordinary tabs thus follow the existing ordinary tabs and
                            // come ahead of grouped ones.
                            if (item4 == null || item4.Group != null)
                            {
                                tabIndex = i;
                                break;
                            }
                        }
                    }
                }
                // With no such item the tab goes just before the last two items, or first when
                // there are two or fewer.
                parent.Items.Insert(tabIndex, tabButton);
            }
            // This block applies to reused and new panels alike, so a later element's command
            // attributes also reach an existing tab.
            using (new SuspendLayout(item, false))
            {
                item.Name = name;
                UICommand command = ReadCommandAttributes(node, tabButton);
                // An empty label keeps the existing panel text. A non-empty one replaces it, along
                // with the returned command's text.
                if (!string.IsNullOrEmpty(label))
                {
                    item.Text = label;
                    if (command != null)
                    {
                        command.Text = label;
                    }
                }
            }
            return item;
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            RibbonPanel panel = (RibbonPanel)component;
            using (new XmlWriteElement(writer, "tab"))
            {
                // The id written is the panel name, which Read maps through GetSupersededTabId
                // again on load.
                writer.WriteAttributeString("id", panel.Name);
                RibbonTabItem tabButton = RibbonManager.GetTabItem(panel);
                writer.WriteAttributeString("label", tabButton.Text);
                WriteCommandAttributes(writer, tabButton);
                // Controls are walked from last to first, so groups come out in the reverse of
                // Controls order; controls that are not RibbonBar are skipped.
                for (int i = panel.Controls.Count - 1; i >= 0; i--)
                {
                    RibbonBar control = panel.Controls[i] as RibbonBar;
                    if (control != null)
                    {
                        new RibbonGroupXml().Write(writer, control);
                    }
                }
            }
        }

        /// <summary>
        /// This counter is shared by every instance, and CreateTab reads and advances it for each
        /// new panel.
        /// </summary>
        public static int RibbonPanelTabIndex { get; set; }
    }
}
