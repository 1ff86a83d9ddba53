/*
 * Reads a 'tab' element into a RibbonPanel and its RibbonTabItem on the ribbon control held by
 * RibbonManager, and writes a panel back as a 'tab' element. CreateTab either reuses a panel
 * already named with the superseded id or creates a panel and tab, adds the panel to Controls and
 * inserts the tab into Items. Read then parses the 'group' children into that panel under
 * suspended layout. The TabIndex counter is a static field of this class, separate from the one in
 * the other namespace's class of the same name.
 */
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.Ribbon.V21;
using System;

namespace OblaLio.Ribbon.V23
{
    using IComponent = System.ComponentModel.IComponent;
    /// <summary>
    /// Xml element parser for RibbonTab elements.
    /// </summary>
    public class RibbonTabXml : ItemXml
    {
        /// <summary>
        /// Increases only when CreateTab builds a new panel.
        /// </summary>
        static int ribbonPanelTabIndex = 0;
        /// <summary>
        /// Gets or sets the next available control tab index.
        /// </summary>
        public static int RibbonPanelTabIndex
        {
            get { return RibbonTabXml.ribbonPanelTabIndex; }
            set { RibbonTabXml.ribbonPanelTabIndex = value; }
        }

        /// <summary>
        /// Reads a 'tab' element from an xml document.
        /// </summary>
        /// <param name="node">Location of the element in the xml document.</param>
        public void Read(XmlNode node)
        {
            RibbonPanel panel = CreateTab(node);

            using (new SuspendLayout(panel, false))
            {
                // GroupIndex restarts at 1 for every tab read.
                RibbonGroupXml.GroupIndex = 1;
                foreach (XmlNode entry in node.ChildNodes)
                {
                    // Children not named group, including text and comment nodes, are skipped.
                    if (EqualNames(entry.Name, "group"))
                    {
                        RibbonGroupXml groupXml = new RibbonGroupXml();
                        groupXml.Read(panel, entry);
                    }
                }
            }
        }

        static RibbonPanel CreateTab(XmlNode node)
        {
            string text = ReadAttribute(node, "label");
            string name = ReadAttribute(node, "id");

            // The superseded id, not the raw id, drives the lookup, the tab item name and the
            // panel name.
            string supersededTabId = RibbonManager.GetSupersededTabId(name);

            // When this finds a panel, the whole creation branch is skipped: the element's label
            // text, paddingHorizontal, tabGroup and insertBefore have no effect on the tab.
            RibbonPanel panel = FindRibbonItem(supersededTabId) as RibbonPanel;
            RibbonTabItem tab;
            if (panel != null)
                tab = RibbonManager.GetTabItem(panel);
            else
            {
                RibbonControl control = RibbonManager.Instance.RibbonControl;

                panel = new RibbonPanel();
                tab = new RibbonTabItem();
                // With a superseded id X, the item is named XRibbonTabItem, which is the name
                // insertBefore compares against for tabs built here.
                tab.Name = supersededTabId + "RibbonTabItem";
                tab.Text = text;
                tab.Panel = panel;

                string paddingHorizontal = ReadAttribute(node, "paddingHorizontal");
                // A non-numeric value makes Convert.ToInt32 throw FormatException.
                if (!String.IsNullOrEmpty(paddingHorizontal))
                    tab.PaddingHorizontal = Convert.ToInt32(paddingHorizontal);

                string tabGroup = ReadAttribute(node, "tabGroup");
                if (!String.IsNullOrEmpty(tabGroup))
                {
                    // A lookup that yields null leaves Group unset.
                    RibbonTabItemGroup tabItemGroup = control.TabGroups[tabGroup];
                    if (tabItemGroup != null)
                        tab.Group = tabItemGroup;
                }

                panel.ColorSchemeStyle = eDotNetBarStyle.Office2010;
                panel.Dock = System.Windows.Forms.DockStyle.Fill;
                panel.Location = new System.Drawing.Point(0, 0);
                panel.Size = new System.Drawing.Size(100, 100);
                panel.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
                // This is a post-increment, so the value assigned is the counter's value before it
                // rises.
                panel.TabIndex = RibbonTabXml.RibbonPanelTabIndex++;
                panel.Visible = true;
                // The panel is added to Controls before the tab goes into Items.
                control.Controls.Add(panel);

                int tabIndex = -1;
                string insertBeforeText = ReadAttribute(node, "insertBefore");
                if (!String.IsNullOrEmpty(insertBeforeText))
                {
                    // The first RibbonTabItem whose Name equals insertBefore fixes the index;
                    // otherwise the value stays -1.
                    for (int i = 0; i < control.Items.Count; i++)
                    {
                        RibbonTabItem next = control.Items[i] as RibbonTabItem;
                        if (next != null && next.Name == insertBeforeText)
                        {
                            tabIndex = i;
                            break;
                        }
                    }
                }
                if (tabIndex == -1)
                {
                    const int kNumGappingButtonsBefore = 2;

                    // The default sits before the last two items. The loop, which covers only the
                    // items before those two, skips the start button and ungrouped tabs and stops
                    // at the first other item. For example, six items [start, Home, View, grouped,
                    // a, b] give 4 and end at 3.
                    tabIndex = Math.Max(0, control.Items.Count - kNumGappingButtonsBefore);
                    for (int i = 0; i < control.Items.Count - kNumGappingButtonsBefore; i++)
                    {
                        if (control.Items[i] is Office2007StartButton)
                            continue;

                        RibbonTabItem nextRibbonTab = control.Items[i] as RibbonTabItem;
                        if (nextRibbonTab != null && nextRibbonTab.Group == null)
                            continue;

                        tabIndex = i;
                        break;
                    }
                }

                // On a ribbon of two or fewer items the tab goes first.
                control.Items.Insert(tabIndex, tab);
            }

            // Both the reused and new paths reach this block, so the panel name and the command
            // attributes are always set here.
            using (new SuspendLayout(panel, false))
            {
                panel.Name = supersededTabId;

                // A non-empty label replaces the command's text whenever a command is returned.
                OblaLio.UICommands.UICommand command = ItemXml.ReadCommandAttributes(node, tab);

                // The ReadCommandAttributes method will read the "command" attribute for a command text
                // and set the "Text" property of the command.
                if (!String.IsNullOrEmpty(text) && command != null)
                    command.Text = text;
            }

            return panel;
        }

        /// <summary>
        /// Writes a 'tab' element to an xml document.
        /// </summary>
        /// <param name="writer">Document xml writer.</param>
        /// <param name="component">Control to be described.</param>
        public void Write(XmlWriter writer, IComponent component)
        {
            RibbonPanel panel = (RibbonPanel)component;

            using (new XmlWriteElement(writer, "tab"))
            {
                // Padding, tab group and insert position are not written back, only the id, label
                // and command attributes.
                writer.WriteAttributeString("id", panel.Name);
                RibbonTabItem tabItem = RibbonManager.GetTabItem(panel);
                writer.WriteAttributeString("label", tabItem.Text);
                WriteCommandAttributes(writer, tabItem);

                // Reverse iteration writes the RibbonBar groups in the opposite order to
                // panel.Controls; other controls are ignored.
                for (int i = panel.Controls.Count - 1; i >= 0; i--)
                {
                    RibbonBar bar = panel.Controls[i] as RibbonBar;
                    if (bar != null)
                    {
                        RibbonGroupXml groupXml = new RibbonGroupXml();
                        groupXml.Write(writer, bar);
                    }
                }
            }
        }
    }
}
