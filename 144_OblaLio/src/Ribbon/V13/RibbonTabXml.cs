/*
 * Creates or reuses a ribbon tab from a "tab" XML element, and serializes a tab back to XML. Read
 * gets its panel from CreateTab. CreateTab resolves the id through RibbonManager and looks up an
 * existing panel; failing that, it builds a panel and tab item, adds the panel to the ribbon
 * control and inserts the item. After that, Read passes each "group" child to RibbonGroupXml. The
 * static tab-index counter is shared across instances and advances only when a new panel is made.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using OblaLio.UICommands;
using DevComponents.DotNetBar;
using OblaLio.Ribbon.V14;
using Environment = System.Environment;
#endregion

namespace OblaLio.Ribbon.V13
{
    using IComponent = System.ComponentModel.IComponent;
    public class RibbonTabXml : ItemXml
    {
        /// <summary>
        /// Post-incremented for each new panel: 0 for the first, 1 for the second, and so on,
        /// unless the setter resets it.
        /// </summary>
        private static int ribbonPanelTabIndex = 0;

        /// <summary>
        /// Gets or sets RibbonPanelTabIndex
        /// </summary>
        static public int RibbonPanelTabIndex
        {
            get { return ribbonPanelTabIndex; }

            set { ribbonPanelTabIndex = value; }
        }

        public void Read(XmlNode node)
        {
            RibbonPanel tab = CreateTab(node);
            using (new SuspendLayout(tab, false))
            {
                // Each tab starts its group reading with the shared GroupIndex reset to 1.
                RibbonGroupXml.GroupIndex = 1;
                // Children with any name other than "group" are ignored.
                foreach (XmlNode child in node.ChildNodes)
                {
                	if (EqualNames(child.Name, "group"))
                	{
                	    RibbonGroupXml tabXml = new RibbonGroupXml();
                		tabXml.Read(tab, child);
                	}
                }
            }
        }

        static private RibbonPanel CreateTab(XmlNode node)
        {
            string label = ReadAttribute(node, "label");
            string id = ReadAttribute(node, "id");
            // Search and naming both use the mapped id returned here.
            id = RibbonManager.GetSupersededTabId(id);
            RibbonPanel tab = FindRibbonItem(id) as RibbonPanel;
            RibbonTabItem tabItem;
            // A reused panel skips all creation settings, including paddingHorizontal, tabGroup
            // and insertBefore.
            if (tab != null)
            {
                tabItem = RibbonManager.GetTabItem(tab);
            }
            else
            {
                RibbonControl ribbonControl = RibbonManager.Instance.RibbonControl;
                tab = new RibbonPanel();
                tabItem = new RibbonTabItem();
                // For id "view" the item name is "viewRibbonTabItem", which is the value
                // insertBefore must carry to place a tab before this one.
                tabItem.Name = id + "RibbonTabItem";
                tabItem.Text = label;
                tabItem.Panel = tab;
                string paddingHorizontal = ReadAttribute(node, "paddingHorizontal");
                if (!System.String.IsNullOrEmpty(paddingHorizontal))
                    tabItem.PaddingHorizontal = System.Convert.ToInt32(paddingHorizontal);
                string tabGroup = ReadAttribute(node, "tabGroup");
                if (!string.IsNullOrEmpty(tabGroup))
                {
                    // The group is set only when the lookup returns one. Because this runs only at
                    // creation, the group has to exist beforehand.
                    RibbonTabItemGroup group = ribbonControl.TabGroups[tabGroup];
                    if (group != null)
                        tabItem.Group = group;
                }
                tab.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
                tab.Dock = DockStyle.Fill;
                tab.Location = new System.Drawing.Point(0, 0);
                tab.Size = new System.Drawing.Size(100, 100);
                tab.Padding = new Padding(3, 0, 3, 3);
                tab.TabIndex = ribbonPanelTabIndex++;
                tab.Visible = true;
                ribbonControl.Controls.Add(tab);

                int insertIndex = -1;
                string insertBefore = ReadAttribute(node, "insertBefore");
                if (!System.String.IsNullOrEmpty(insertBefore))
                {
                    // The first tab item whose Name matches insertBefore wins. With no match, -1
                    // remains and the scan below chooses the index.
                    for (int i = 0; i < ribbonControl.Items.Count; i++)
                    {
                        RibbonTabItem item = ribbonControl.Items[i] as RibbonTabItem;
                        if (item != null && item.Name == insertBefore)
                        {
                            insertIndex = i;
                            break;
                        }
                    }
                }
                if (insertIndex == -1)
                {
                    // The last two items are never scanned and start buttons are passed over. The
                    // tab goes before the first non-tab item or grouped tab. With 5 items, indexes
                    // 0 to 2 are checked, and if none stops the scan, index 3 is used.
                    int last = 2;
                    insertIndex = 0;
                    for (int i = 0; i < ribbonControl.Items.Count - last; i++)
                    {
                        insertIndex = i;
                        if (!(ribbonControl.Items[i] is Office2007StartButton))
                        {
                            RibbonTabItem item = ribbonControl.Items[i] as RibbonTabItem;
                            if (item == null || item.Group != null)
                                break;
                        }
                        insertIndex = i + 1;
                    }
                }
                ribbonControl.Items.Insert(insertIndex, tabItem);
            }
            using (new SuspendLayout(tab, false))
            {
                // Runs for new and reused panels alike, so the panel always carries the mapped id.
                tab.Name = id;
                UICommand tabCommand = ReadCommandAttributes(node, tabItem);
                // A missing label keeps the current text. Otherwise it is copied to the panel and
                // to the command returned by ReadCommandAttributes, if any.
                if (!String.IsNullOrEmpty(label))
                {
                    tab.Text = label;
                    if (tabCommand != null) tabCommand.Text = label;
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
                // The label is taken from the tab item, not from the panel.
                writer.WriteAttributeString("label", tabItem.Text);
                WriteCommandAttributes(writer, tabItem);
                // Iterates in reverse over the panel's controls and writes only RibbonBar
                // controls.
                for (int i = tab.Controls.Count - 1; i >= 0; i--)
                {
                    RibbonBar bar = tab.Controls[i] as RibbonBar;
                    if (bar != null)
                    {
                        RibbonGroupXml barXml = new RibbonGroupXml();
                        barXml.Write(writer, bar);
                    }
                }
            }
        }
    }
}
