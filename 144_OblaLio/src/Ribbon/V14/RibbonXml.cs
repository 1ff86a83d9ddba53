/*
 * Reads and writes the top-level "ribbon" element. Read can first clear the ribbon, then sends
 * each child to ReadSection. ReadSection handles menu, tabGroups and tabs sections by passing
 * their children to AppButtonXml, RibbonTabGroupXml and RibbonTabXml. Any other child goes to
 * ReadControl with a null parent. Write produces a ribbon element marked startFromScratch that
 * holds a tabs section with one entry per RibbonPanel.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.Ribbon.V14
{
    using IComponent = System.ComponentModel.IComponent;
    public class RibbonXml : ItemXml
    {
        public void Read(XmlNode node)
        {
            // When startFromScratch is "true", every RibbonPanel in Controls is removed and
            // disposed. Then every entry in Items is removed, start buttons and system tabs
            // included.
            if (EqualNames(ReadAttribute(node, "startFromScratch"), "true"))
            {
                RibbonControl ribbonControl = RibbonManager.Instance.RibbonControl;
                // Walking backwards keeps the indices of unvisited controls stable while RemoveAt
                // shifts later ones down.
                for (int i = ribbonControl.Controls.Count - 1; i >= 0; i--)
                {
                    if (ribbonControl.Controls[i] is RibbonPanel)
                    {
                        Control panel = ribbonControl.Controls[i];
                        ribbonControl.Controls.RemoveAt(i);
                        panel.Dispose();
                    }
                }
                for (int i = ribbonControl.Items.Count - 1; i >= 0; i--)
                    ribbonControl.Items.RemoveAt(i);
            }
            // Children are handled in document order. CreateTab looks up a tab's group in
            // TabGroups at the moment it creates the tab, so that group has to be there by then.
            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (!ReadSection(childNode))
                    ReadControl(null, childNode);
            }
        }
        /// <summary>
        /// Returns true whenever the node is one of the three section names, even if it holds no
        /// matching children. Children with other names inside a section are ignored.
        /// </summary>
        static bool ReadSection(XmlNode node)
        {
            string name = node.Name;
            if (EqualNames(name, "menu"))
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    if (EqualNames(childNode.Name, "button"))
                    {
                        AppButtonXml buttonXml = new AppButtonXml();
                        buttonXml.Read(childNode);
                    }
                }
                return true;
            }
            if (EqualNames(name, "tabGroups"))
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    if (EqualNames(childNode.Name, "tabGroup"))
                    {
                        RibbonTabGroupXml groupXml = new RibbonTabGroupXml();
                        groupXml.Read(childNode);
                    }
                }
                return true;
            }
            if (EqualNames(name, "tabs"))
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    if (EqualNames(childNode.Name, "tab"))
                    {
                        RibbonTabXml tabXml = new RibbonTabXml();
                        tabXml.Read(childNode);
                    }
                }
                return true;
            }
            return false;
        }
        public void Write(XmlWriter writer, IComponent component)
        {
            RibbonControl ribbonControl = (RibbonControl)component;
            using (new XmlWriteElement(writer, "ribbon"))
            {
                // Always written, so reading this output back clears the ribbon before rebuilding
                // it. Only a tabs section follows; no menu or tabGroups section is written.
                writer.WriteAttributeString("startFromScratch", "true");
                using (new XmlWriteElement(writer, "tabs"))
                {
                    // Panels are written in Controls order, and other controls are skipped.
                    foreach (Control cont in ribbonControl.Controls)
                    {
                        RibbonPanel tab = cont as RibbonPanel;
                        if (tab != null)
                        {
                            RibbonTabXml xml = new RibbonTabXml();
                            xml.Write(writer, tab);
                        }
                    }
                }
            }
        }
    }
}
