/*
 * Builds ribbon tabs from "tab" XML elements and writes them back out. Read gets or creates the
 * panel through CreateTab, then hands each "group" child to RibbonGroupXml while layout on the
 * panel is suspended. CreateTab reuses a panel already found under the tab's id, after mapping
 * that id through RibbonManager.GetSupersededTabId. Otherwise it builds a new panel and tab item
 * and places the item in the ribbon's item list. In both cases it then applies the name, command
 * attributes and label. Write emits the id, label and command attributes, plus one group element
 * per RibbonBar on the panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UserInterface;
using OblaLio.UICommands;
namespace OblaLio.Ribbon.V14
{
    using IComponent = System.ComponentModel.IComponent;
    public class RibbonTabXml : ItemXml
    {
        /// <summary>
        /// Static, so it is shared by every instance of this class. Each newly created panel takes
        /// the current value as its TabIndex and increments it, so the value only grows unless it
        /// is set from outside.
        /// </summary>
        static int ribbonPanelTabIndex;
        public static int RibbonPanelTabIndex
        {
            get { return ribbonPanelTabIndex; }
            set { ribbonPanelTabIndex = value; }
        }
        public void Read(XmlNode node)
        {
            RibbonPanel tab = CreateTab(node);
            using (new SuspendLayout(tab, false))
            {
                // Restarted at 1 before each tab's groups are read, so this static counter does
                // not carry over from the previous tab.
                RibbonGroupXml.GroupIndex = 1;
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    // Child elements other than "group" are skipped.
                    if (EqualNames(childNode.Name, "group"))
                    {
                        RibbonGroupXml groupXml = new RibbonGroupXml();
                        groupXml.Read(tab, childNode);
                    }
                }
            }
        }
        static RibbonPanel CreateTab(XmlNode node)
        {
            string label = ReadAttribute(node, "label");
            string id = ReadAttribute(node, "id");
            // Mapped before both the lookup and the naming below, so the panel name, item name and
            // lookup all use the mapped id, not the one written in the XML.
            id = RibbonManager.GetSupersededTabId(id);
            RibbonPanel tab = FindRibbonItem(id) as RibbonPanel;
            RibbonTabItem tabItem;
            // A reused panel keeps its existing item, position, padding and group; only the name,
            // command attributes and label in the block further down are applied to it again.
            if (tab != null)
                tabItem = RibbonManager.GetTabItem(tab);
            else
            {
                RibbonControl ribbonControl = RibbonManager.Instance.RibbonControl;
                tab = new RibbonPanel();
                tabItem = new RibbonTabItem();
                tabItem.Name = id + "RibbonTabItem";
                tabItem.Text = label;
                tabItem.Panel = tab;
                string paddingHorizontalString = ReadAttribute(node, "paddingHorizontal");
                if (!string.IsNullOrEmpty(paddingHorizontalString))
                    tabItem.PaddingHorizontal = Convert.ToInt32(paddingHorizontalString);
                string tabGroupId = ReadAttribute(node, "tabGroup");
                if (!string.IsNullOrEmpty(tabGroupId))
                {
                    // A null lookup result leaves the tab without a group instead of failing.
                    RibbonTabItemGroup group = ribbonControl.TabGroups[tabGroupId];
                    if (group != null)
                        tabItem.Group = group;
                }
                tab.ColorSchemeStyle = eDotNetBarStyle.Office2010;
                tab.Dock = DockStyle.Fill;
                tab.Location = new Point(0, 0);
                tab.Size = new Size(100, 100);
                tab.Padding = new Padding(3, 0, 3, 3);
                tab.TabIndex = RibbonPanelTabIndex++;
                tab.Visible = true;
                ribbonControl.Controls.Add(tab);
                int index = -1;
                string insertBefore = ReadAttribute(node, "insertBefore");
                if (!string.IsNullOrEmpty(insertBefore))
                {
                    // Matches on the tab item's Name; for tabs created here that name is the id
                    // plus "RibbonTabItem". If nothing matches, index stays -1 and the default
                    // placement below applies.
                    for (int i = 0; i < ribbonControl.Items.Count; i++)
                    {
                        RibbonTabItem item = ribbonControl.Items[i] as RibbonTabItem;
                        if (item != null && item.Name == insertBefore)
                        {
                            index = i;
                            break;
                        }
                    }
                }
                // Default placement: index ends at the first item that is not a RibbonTabItem or
                // that belongs to a tab group, with start buttons skipped. For items [start
                // button, Home, Insert, grouped tab, Help, Environment], the loop visits 0 to 4
                // and stops at 3, so the new tab goes before the grouped tab. With no such item,
                // the loop ends at Count - 2 and the tab goes before the last two items.
                if (index == -1)
                {
                    const int numExcludeButtonTabs = 2; // The system tabs to exclude (Help, Environment)
                    // With fewer than two items the loop never runs and the tab goes first.
                    for (int i = 0; i <= ribbonControl.Items.Count - numExcludeButtonTabs; i++)
                    {
                        index = i;
                        if (ribbonControl.Items[i] is Office2007StartButton)
                            continue;
                        RibbonTabItem item = ribbonControl.Items[i] as RibbonTabItem;
                        if (item == null || item.Group != null)
                            break;
                    }
                    if (index == -1)
                        index = 0;
                }
                ribbonControl.Items.Insert(index, tabItem);
            }
            // Runs for both new and reused panels.
            using (new SuspendLayout(tab, false))
            {
                tab.Name = id;
                // Command attributes are read against the tab item. When the result is null, only
                // the panel text takes the label.
                UICommand command = ReadCommandAttributes(node, tabItem);
                // An empty or missing label leaves tab.Text and the command text as they were.
                if (!string.IsNullOrEmpty(label))
                {
                    tab.Text = label;
                    if (command != null)
                        command.Text = label;
                }
            }
            return tab;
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
                // Controls are walked from last to first, so groups are written in the reverse of
                // their order in Controls. Children that are not RibbonBar are not written.
                for (int i = tab.Controls.Count - 1; i >= 0; i--)
                {
                    RibbonBar ribbonBar = tab.Controls[i] as RibbonBar;
                    if (ribbonBar != null)
                    {
                        RibbonGroupXml xml = new RibbonGroupXml();
                        xml.Write(writer, ribbonBar);
                    }
                }
            }
        }
    }
}
