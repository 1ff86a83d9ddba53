/*
 * Loads and saves a whole ribbon through a ribbon XML element. Read can first clear the ribbon
 * control, then routes each child in document order: menu buttons go to AppButtonXml, tabGroup
 * entries to RibbonTabGroupXml, tab entries to RibbonTabXml, and any other element to ReadControl
 * with a null parent. Write emits only a tabs section built from the control's RibbonPanels and
 * marks it startFromScratch, so reading it back replaces the current tabs.
 */
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V20
{
    using IComponent = System.ComponentModel.IComponent;
    public class RibbonXml : ItemXml
    {
        /// <summary>
        /// With startFromScratch "true", every RibbonPanel in Controls is disposed and Items is
        /// emptied before the children are read. Any other value, or no attribute, keeps the
        /// existing tabs so that the XML adds to them.
        /// </summary>
        public void Read(XmlNode node)
        {
            if (EqualNames(ReadAttribute(node, "startFromScratch"), "true"))
            {
                RibbonControl ribbonControl = RibbonManager.Instance.RibbonControl;
                // Counts down so that RemoveAt(i) only shifts entries already visited. Counting up
                // would skip the control after each removed panel.
                for (int i = ribbonControl.Controls.Count - 1; i >= 0; i--)
                {
                    if (ribbonControl.Controls[i] is RibbonPanel panel)
                    {
                        ribbonControl.Controls.RemoveAt(i);
                        panel.Dispose();
                    }
                }

                // Removes every item whatever its type, including non-tab entries such as a start
                // button.
                for (int i = ribbonControl.Items.Count - 1; i >= 0; i--)
                {
                    ribbonControl.Items.RemoveAt(i);
                }
            }

            // Sections are handled in document order, so a tabGroups section should come before
            // the tabs that refer to its groups.
            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (!ReadSection(childNode))
                {
                    ReadControl(null, childNode);
                }
            }
        }

        /// <summary>
        /// Returns true for the three section names even when they have no matching children.
        /// Children with other names inside a section are ignored, and false sends the node to
        /// ReadControl.
        /// </summary>
        private static bool ReadSection(XmlNode node)
        {
            string text = node.Name;
            if (EqualNames(text, "menu"))
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    if (EqualNames(childNode.Name, "button"))
                    {
                        AppButtonXml xml = new AppButtonXml();
                        xml.Read(childNode);
                    }
                }
                return true;
            }

            if (EqualNames(text, "tabGroups"))
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    if (EqualNames(childNode.Name, "tabGroup"))
                    {
                        RibbonTabGroupXml xml = new RibbonTabGroupXml();
                        xml.Read(childNode);
                    }
                }
                return true;
            }

            if (EqualNames(text, "tabs"))
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    if (EqualNames(childNode.Name, "tab"))
                    {
                        RibbonTabXml xml = new RibbonTabXml();
                        xml.Read(childNode);
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// The cast throws InvalidCastException for anything other than a RibbonControl. Menu
        /// buttons and tab groups are not written, only tabs.
        /// </summary>
        public void Write(XmlWriter writer, IComponent component)
        {
            RibbonControl ribbonControl = (RibbonControl)component;
            using (new XmlWriteElement(writer, "ribbon"))
            {
                // This is always written as true, so loading the output first removes the existing
                // panels and items.
                writer.WriteAttributeString("startFromScratch", "true");
                using (new XmlWriteElement(writer, "tabs"))
                {
                    // Tabs follow Controls order, which need not match their order in Items.
                    // Controls that are not RibbonPanels are skipped.
                    foreach (Control control in ribbonControl.Controls)
                    {
                        RibbonPanel ribbonPanel = control as RibbonPanel;
                        if (ribbonPanel != null)
                        {
                            RibbonTabXml tabXml = new RibbonTabXml();
                            tabXml.Write(writer, ribbonPanel);
                        }
                    }
                }
            }
        }
    }
}
