/*
 * Loads the whole ribbon from XML and saves its tabs back. RibbonXml.Read can clear the host's
 * ribbon first, then hands each child element to ReadSection, which routes menu buttons to
 * AppButtonXml and tab elements to TabXml, and falls back to ReadControl for anything else.
 * TabXml.Read finds or creates a RibbonPanel with its RibbonTabItem, then reads the tab's groups
 * through GroupXml. Writing goes the other way: RibbonXml.Write wraps every RibbonPanel in a tabs
 * element and TabXml.Write emits each panel's groups.
 */
#region Using directives

using DevComponents.DotNetBar;

using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;

#endregion

namespace OblaLio.Ribbon.V6
{
    using IComponent = System.ComponentModel.IComponent;
    public class RibbonXml : ItemXml
    {
        public void Read(XmlNode node)
        {
            // The ribbon is cleared only when startFromScratch matches "true"; otherwise the tabs
            // read below are merged with whatever the host already added, since CreateTab reuses
            // panels it finds.
            if (EqualNames(ReadAttribute(node, "startFromScratch"), "true"))
            {
                // Remove any ribbon panels added by the host
                RibbonControl ribbon1 = RibbonManager.Instance.RibbonControl;
                // Both loops run from the end so RemoveAt does not shift the indices still to be
                // visited; only RibbonPanel controls are removed, and each is disposed once
                // detached.
                for (int index = ribbon1.Controls.Count - 1; index >= 0; index--)
                {
                    if (ribbon1.Controls[index] is RibbonPanel panel)
                    {
                        ribbon1.Controls.RemoveAt(index);
                        panel.Dispose();
                    }
                }

                // Every item is removed whatever its type, so a start button in Items is cleared
                // as well.
                for (int index = ribbon1.Items.Count - 1; index >= 0; index--)
                {
                    ribbon1.Items.RemoveAt(index);
                }
            }

            foreach (XmlNode childNode in node.ChildNodes)
            {
                // Elements that ReadSection does not claim go to ReadControl with a null parent
                // collection.
                if (!ReadSection(childNode))
                {
                    ReadControl(null, childNode);
                }
            }
        }

        /// <summary>
        /// Returns true for menu and tabs even when they hold no matching children, so those
        /// elements are never passed on to ReadControl; children other than button or tab are
        /// skipped.
        /// </summary>
        static private bool ReadSection(XmlNode node)
        {
            string name = node.Name;
            if (EqualNames(name, "menu"))
            {
                foreach (XmlNode buttonNode in node.ChildNodes)
                {
                    if (EqualNames(buttonNode.Name, "button"))
                    {
                        AppButtonXml buttonXml = new AppButtonXml();
                        buttonXml.Read(buttonNode);
                    }
                }
                return true;
            }

            if (EqualNames(name, "tabs"))
            {
                foreach (XmlNode tabNode in node.ChildNodes)
                {
                    if (EqualNames(tabNode.Name, "tab"))
                    {
                        TabXml tabXml = new TabXml();
                        tabXml.Read(tabNode);
                    }
                }
                return true;
            }

            return false;
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            RibbonControl ribbon = (RibbonControl)component;
            using (XmlWriteElement el = new XmlWriteElement(writer, "ribbon"))
            {
                // startFromScratch is always written as true, so reading this output back clears
                // the host's panels before the tabs are rebuilt.
                writer.WriteAttributeString("startFromScratch", "true");
                using (XmlWriteElement el2 = new XmlWriteElement(writer, "tabs"))
                {
                    // Only RibbonPanel controls are written, in Controls order; other child
                    // controls of the ribbon are skipped.
                    foreach (Control control in ribbon.Controls)
                    {
                        RibbonPanel ribbonControl = control as RibbonPanel;
                        if (ribbonControl != null)
                        {

                            TabXml tab = new TabXml();
                            tab.Write(writer, ribbonControl);
                        }
                    }
                }
            }
        }
    }

    public class TabXml : ItemXml
    {
        /// <summary>
        /// Shared by every TabXml instance: each newly created panel takes the current value as its
        /// TabIndex and then increments it, so the first panel gets 0 and the next 1.
        /// </summary>
        private static int ribbonPanelTabIndex = 0;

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
                // Set back to 1 before each tab's groups are read, so a value left by the previous
                // tab does not carry over.
                GroupXml.GroupIndex = 1;

                foreach (XmlNode childNode in node.ChildNodes)
                {
                    if (EqualNames(childNode.Name, "group"))
                    {
                        GroupXml groupXml = new GroupXml();
                        groupXml.Read(tab, childNode);
                    }
                }
            }
        }

        static private RibbonPanel CreateTab(XmlNode node)
        {
            string label = ReadAttribute(node, "label");
            string name = ReadAttribute(node, "id");
            // The id is mapped through GetSupersededTabId before the lookup, so the rest of this
            // method, including the panel's Name, uses the mapped id.
            name = RibbonManager.GetSupersededTabId(name);
            RibbonPanel tab = FindRibbonItem(name) as RibbonPanel;

            RibbonTabItem parentTabItem;
            // An existing panel is reused as is and only its name, label and command are updated
            // below; no new panel or tab item is made for it.
            if (tab != null)
            {
                parentTabItem = RibbonManager.GetTabItem(tab);
            }
            else
            {
                tab = new RibbonPanel();
                parentTabItem = new RibbonTabItem();
                // The tab item's name is the id plus "RibbonTabItem", e.g. id "home" gives
                // "homeRibbonTabItem"; insertBefore is compared against such tab item names, not
                // against panel ids.
                parentTabItem.Name = name + "RibbonTabItem";
                parentTabItem.Text = label;
                parentTabItem.Panel = tab;
                tab.ColorSchemeStyle = (eDotNetBarStyle)9;
                tab.Dock = DockStyle.Fill;
                tab.Location = new System.Drawing.Point(0, 0);
                tab.Size = new System.Drawing.Size(100, 100);
                tab.Padding = new Padding(3, 0, 3, 3);
                tab.TabIndex = RibbonPanelTabIndex++;
                tab.Visible = true;

                RibbonControl ribbonControl = RibbonManager.Instance.RibbonControl;
                ribbonControl.Controls.Add(tab);

                int tabIndex = -1;
                string insertBefore = ReadAttribute(node, "insertBefore");
                if (!string.IsNullOrEmpty(insertBefore))
                {
                    for (int index = 0; index < ribbonControl.Items.Count; index++)
                    {
                        RibbonTabItem item = ribbonControl.Items[index] as RibbonTabItem;
                        // The match uses ==, an exact case-sensitive comparison, and stops at the
                        // first tab item with that name; items that are not RibbonTabItem are
                        // passed over.
                        if (item != null && item.Name == insertBefore)
                        {
                            tabIndex = index;
                            break;
                        }
                    }
                }
                if (tabIndex == -1)
                {
                    // With no insertBefore match, the loop scans the items before the last two,
                    // skips the start button, and stops at the first item that is not a plain tab
                    // or that belongs to a tab group; if none is found the new tab goes just before
                    // the last two. For example, with items [start, tabA, tabB,
                    // groupedTab, x, y] it stops at index 3, so the new tab goes before
                    // groupedTab.
                    const int count = 2; // ignore the last ones
                    for (int i = 0; i <= ribbonControl.Items.Count - count; i++)
                    {
                        tabIndex = i;
                        if (ribbonControl.Items[i] is Office2007StartButton) continue;
                        RibbonTabItem item = ribbonControl.Items[i] as RibbonTabItem;
                        if (item == null || item.Group != null) break;
                    }
                }
                // If the ribbon has fewer than two items the loop never runs and tabIndex is still
                // -1 here, so the tab goes first.
                ribbonControl.Items.Insert(tabIndex == -1 ? 0 : tabIndex, parentTabItem);
            }

            // Runs for both reused and new tabs: a non-empty label replaces the panel text and the
            // text of its command, while an empty label leaves both unchanged.
            using (new SuspendLayout(tab, false))
            {
                tab.Name = name;
                // Command attributes go on the tab item, not the panel; the returned command is
                // used below to keep its text in step with the label.
                UICommands.UICommand command = ReadCommandAttributes(node, parentTabItem);
                if (!string.IsNullOrEmpty(label))
                {
                    tab.Text = label;
                    if (command != null)
                    {
                        command.Text = label;
                    }
                }
            }
            return tab;
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            RibbonPanel tab = (RibbonPanel)component;

            using (XmlWriteElement el = new XmlWriteElement(writer, "tab"))
            {
                writer.WriteAttributeString("id", tab.Name);

                // The label and command are taken from the panel's tab item, which is where
                // CreateTab put them.
                RibbonTabItem tabItem = RibbonManager.GetTabItem(tab);
                writer.WriteAttributeString("label", tabItem.Text);
                WriteCommandAttributes(writer, tabItem);

                for (int index = tab.Controls.Count - 1; index >= 0; index--) // Read the controls in reverse order so they are added in the correct order.
                {
                    RibbonBar bar = tab.Controls[index] as RibbonBar;
                    if (bar != null)
                    {
                        GroupXml group = new GroupXml();
                        group.Write(writer, bar);
                    }
                }
            }
        }
    }
}
