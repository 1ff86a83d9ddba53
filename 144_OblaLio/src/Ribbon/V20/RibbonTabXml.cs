/*
 * Builds ribbon tabs from XML tab elements and writes them back out. Read calls CreateTab, which
 * maps the id through RibbonManager.GetSupersededTabId and then either reuses the panel already
 * found under that id or creates a new RibbonPanel with its RibbonTabItem, adds the panel to the
 * ribbon control's Controls and inserts the item into Items. Each child group element is then
 * handed to RibbonGroupXml together with that panel. Write emits a tab element with id, label,
 * command attributes and one group per RibbonBar on the panel. A static counter, shared by all
 * instances, supplies TabIndex values for new panels.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;
using OblaLio.UICommands;
using DevComponents.DotNetBar;
using System.Drawing;

namespace OblaLio.Ribbon.V20
{
    using IComponent = System.ComponentModel.IComponent;
    public class RibbonTabXml : ItemXml
    {
        /// <summary>
        /// Next TabIndex to hand out. Each new panel takes the current value and increments it, so
        /// starting from 0, three new tabs get 0, 1 and 2. Reused panels leave it unchanged.
        /// </summary>
        private static int ribbonPanelTabIndex = 0;

        /// <summary>
        /// Exposes the counter so callers can read or reset it. Without a reset, numbering carries
        /// on across all reads.
        /// </summary>
        public static int RibbonPanelTabIndex
        {
            get { return ribbonPanelTabIndex; }
            set { ribbonPanelTabIndex = value; }
        }

        /// <summary>
        /// The tab must exist before its groups are read, because each group is added to the panel
        /// that CreateTab returns. Children with names other than group are ignored.
        /// </summary>
        public void Read(XmlNode node)
        {
            RibbonPanel panel = CreateTab(node);
            using (new SuspendLayout(panel, false))
            {
                // Resets the static counter on RibbonGroupXml so that it starts again at 1 for
                // this tab's groups rather than continuing from the previous tab.
                RibbonGroupXml.GroupIndex = 1;
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    if (EqualNames(childNode.Name, "group"))
                    {
                        RibbonGroupXml groupXml = new RibbonGroupXml();
                        groupXml.Read(panel, childNode);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the panel for the node's id and creates and places a new tab only when none is
        /// found. paddingHorizontal, tabGroup and insertBefore are read only for new tabs. Later
        /// XML with the same id therefore adds groups to a tab defined earlier without moving or
        /// regrouping it.
        /// </summary>
        private static RibbonPanel CreateTab(XmlNode node)
        {
            string text = ReadAttribute(node, "label");
            string id = ReadAttribute(node, "id");

            // check for superseded ribbon tabs
            id = RibbonManager.GetSupersededTabId(id);

            // The lookup uses the id returned by GetSupersededTabId, so an XML tab naming a
            // superseded id lands on the tab found under the returned id.
            RibbonPanel ribbonPanel = FindRibbonItem(id) as RibbonPanel;
            RibbonTabItem tabItem;
            if (ribbonPanel != null)
            {
                tabItem = RibbonManager.GetTabItem(ribbonPanel);
            }
            else
            {
                RibbonControl ribbonControl = RibbonManager.Instance.RibbonControl;
                ribbonPanel = new RibbonPanel();
                tabItem = new RibbonTabItem();
                // The item name is the id plus a suffix, for example id "home" gives
                // "homeRibbonTabItem". insertBefore is matched against these item names, not
                // against ids.
                tabItem.Name = id + "RibbonTabItem";
                tabItem.Text = text;
                tabItem.Panel = ribbonPanel;

                //Set Padding Horizontal for Tabs
                string paddingHorizontal = ReadAttribute(node, "paddingHorizontal");
                if (!string.IsNullOrEmpty(paddingHorizontal))
                {
                    // A null or empty value is skipped. A non-numeric value such as "4px" makes
                    // Convert.ToInt32 throw FormatException, which ends the method before the
                    // panel is added.
                    tabItem.PaddingHorizontal = Convert.ToInt32(paddingHorizontal);
                }

                string tabGroup = ReadAttribute(node, "tabGroup");
                if (!string.IsNullOrEmpty(tabGroup))
                {
                    // When the TabGroups lookup yields null, the tab stays ungrouped. A tabGroup
                    // therefore has to be read before the tabs that name it.
                    RibbonTabItemGroup groupItem = ribbonControl.TabGroups[tabGroup];
                    if (groupItem != null)
                    {
                        tabItem.Group = groupItem;
                    }
                }

                ribbonPanel.ColorSchemeStyle = (eDotNetBarStyle)9;
                ribbonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                ribbonPanel.Location = new System.Drawing.Point(0, 0);
                ribbonPanel.Size = new System.Drawing.Size(100, 100);
                ribbonPanel.Padding = new Padding(3, 0, 3, 3);
                ribbonPanel.TabIndex = ribbonPanelTabIndex++;
                ribbonPanel.Visible = true;

                // The panel joins Controls here, before the item position is chosen.
                // RibbonXml.Write walks Controls, so tabs are saved in Controls order.
                ribbonControl.Controls.Add(ribbonPanel);
    
                int index = -1;
                string insertBefore = ReadAttribute(node, "insertBefore");
                if (!string.IsNullOrEmpty(insertBefore))
                {
                    // Takes the first tab whose Name equals insertBefore. If none matches, index
                    // stays -1 and the default placement below applies.
                    for (int i = 0; i < ribbonControl.Items.Count; i++)
                    {
                        RibbonTabItem current = ribbonControl.Items[i] as RibbonTabItem;
                        if (current != null && current.Name == insertBefore)
                        {
                            index = i;
                            break;
                        }
                    }
                }

                if (index == -1)
                {
                    // The last two items always stay after the new tab.
                    const int countAfterTabs = 2;
                    index = Math.Max(0, ribbonControl.Items.Count - countAfterTabs);
                    
                    // Finds the first item that is not the start button and is either not a tab or
                    // a grouped tab. For example, with [Start, Home, View, Grouped, A, B], the
                    // loop stops at 3 and the new tab lands just before Grouped. With no such
                    // item, the new tab goes just before the last two items, or first when there are fewer.
                    for (int i = 0; i < ribbonControl.Items.Count - countAfterTabs; i++)
                    {
                        if (!(ribbonControl.Items[i] is Office2007StartButton))
                        {
                            RibbonTabItem current = ribbonControl.Items[i] as RibbonTabItem;
                            if (current == null || current.Group != null)
                            {
                                // insert our item at the index of the beginning of the first tab group
                                index = i;
                                break;
                            }
                        }
                    }
                }

                // Insert shifts the item at index and everything after it one place right. For
                // example, index 3 moves Grouped to 4.
                ribbonControl.Items.Insert(index, tabItem);
            }

            using (new SuspendLayout(ribbonPanel, false))
            {
                // Name is set on both the new path and the reused path. It is the mapped id that
                // Write later emits.
                ribbonPanel.Name = id;
                UICommand command = ReadCommandAttributes(node, tabItem);
                // A non-empty label overrides the command's text, also on a reused tab. An empty
                // label keeps whatever text ReadCommandAttributes produced.
                if (!string.IsNullOrEmpty(text) && command != null)
                    command.Text = text;
            }
            return ribbonPanel;
        }

        /// <summary>
        /// The cast throws InvalidCastException if the component is not a RibbonPanel.
        /// </summary>
        public void Write(XmlWriter writer, IComponent component)
        {
            RibbonPanel panel = (RibbonPanel)component;
            using (new XmlWriteElement(writer, "tab"))
            {
                // After Read, the panel name is the mapped id, which can differ from the id in the
                // source XML.
                writer.WriteAttributeString("id", panel.Name);

                RibbonTabItem tabItem = RibbonManager.GetTabItem(panel);
                writer.WriteAttributeString("label", tabItem.Text);
                WriteCommandAttributes(writer, tabItem);

                // Walks the controls from last to first, so groups are written in the reverse of
                // Controls order. Controls other than RibbonBar are skipped.
                for (int i = panel.Controls.Count - 1; i >= 0; i--)
                {
                    RibbonBar bar = panel.Controls[i] as RibbonBar;
                    if (bar != null)
                    {
                        RibbonGroupXml xml = new RibbonGroupXml();
                        xml.Write(writer, bar);
                    }
                }
            }
        }
    }
}
