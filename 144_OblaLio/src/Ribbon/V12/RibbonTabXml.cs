/*
 * Builds or reuses one ribbon tab from a "tab" XML element, and writes a tab back out as XML. Read
 * first calls CreateTab. CreateTab maps the id through RibbonManager and either reuses the panel
 * found under that id or creates a new panel and tab item and places them in the ribbon control;
 * it then applies the name, command attributes and label. Read then hands each "group" child to
 * RibbonGroupXml with the panel as parent. The tab-index counter is static, so every instance
 * shares it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using OblaLio.UICommands;
using DevComponents.DotNetBar;
using OblaLio.Ribbon.V14;
using Environment = System.Environment;

namespace OblaLio.Ribbon.V12
{
	using IComponent = System.ComponentModel.IComponent;
	#region Using directives

	using OblaLio.UICommands;
	using System.ComponentModel;
	using System.Xml;

	#endregion


	public class RibbonTabXml : ItemXml
	{
		/// <summary>
		/// TabIndex for the next newly created panel. The post-increment gives the first new panel
		/// 0 and the second 1, until the setter resets it.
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
                // Resets the shared static GroupIndex to 1 before each tab, so every tab's groups
                // are read starting from the same value.
                RibbonGroupXml.GroupIndex = 1;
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
            // Both the lookup and the names set later use the mapped id, not the raw one from the
            // XML.
            id = RibbonManager.GetSupersededTabId(id);
            RibbonPanel tab = FindRibbonItem(id) as RibbonPanel;
            RibbonTabItem tabItem;
            // A panel that already exists is reused as it is. The layout settings,
            // paddingHorizontal, tabGroup and insertBefore apply only to new tabs.
            if (tab != null)
            {
                tabItem = RibbonManager.GetTabItem(tab);
            }
            else
            {
                RibbonControl ribbonControl = RibbonManager.Instance.RibbonControl;
                tab = new RibbonPanel();
                tabItem = new RibbonTabItem();
                // For id "home" the item is named "homeRibbonTabItem". insertBefore has to match
                // this item name, not the panel id.
                tabItem.Name = id + "RibbonTabItem";
                tabItem.Text = label;
                tabItem.Panel = tab;
                string paddingHorizontal = ReadAttribute(node, "paddingHorizontal");
                if (!System.String.IsNullOrEmpty(paddingHorizontal))
                    tabItem.PaddingHorizontal = System.Convert.ToInt32(paddingHorizontal);
                string tabGroup = ReadAttribute(node, "tabGroup");
                if (!string.IsNullOrEmpty(tabGroup))
                {
                    // The group is assigned only at creation and only when the lookup yields one,
                    // so the tab group has to exist before this tab is read.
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
                    // Takes the first tab item whose Name equals insertBefore. If none matches,
                    // insertIndex stays -1 and the fallback scan decides.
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
                    // The scan leaves out the last two items and skips the start button. It stops
                    // at the first item that is not a tab item or that belongs to a tab group, so
                    // the new tab lands just before that item. With 6 items, only indexes 0 to 3
                    // are checked. If nothing stops the scan, the next index is used, and with two or
                    // fewer items the tab goes first.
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
                // The name is set on every read, for new and reused panels alike, after any new
                // panel has joined Controls.
                tab.Name = id;
                UICommand tabCommand = ReadCommandAttributes(node, tabItem);
                // An empty or missing label leaves the existing text as it is. Otherwise the panel
                // text is set, and so is the command text when ReadCommandAttributes returned a
                // command.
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
                writer.WriteAttributeString("label", tabItem.Text);
                WriteCommandAttributes(writer, tabItem);
                // Walks the controls from last to first, so bars are written in the reverse of
                // their Controls order. Controls that are not RibbonBar are skipped.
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
