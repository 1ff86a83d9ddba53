/*
 * Loads a whole ribbon description and writes the current ribbon back out. Read can empty the
 * ribbon control first, then hands each child element to ReadSection, which handles menu and tabs
 * sections through AppButtonXml and RibbonTabXml. Any other element goes to ReadControl with no
 * parent. Write emits a ribbon element that always asks for startFromScratch and holds only a tabs
 * section, so loading that output rebuilds the tabs from an empty ribbon.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.Ribbon.V8;

namespace OblaLio.Ribbon.V7
{
    using IComponent = System.ComponentModel.IComponent;
    public class RibbonXml : ItemXml
    {
        public void Read(XmlNode node)
        {
            if (EqualNames(ReadAttribute(node, "startFromScratch"), "true"))
            {
                RibbonControl parent = RibbonManager.Instance.RibbonControl;
                // The loop runs backwards so RemoveAt(i) never shifts an index still to be
                // visited. Only RibbonPanel controls are removed and disposed; other controls
                // stay.
                for (int i = parent.Controls.Count - 1; i >= 0; i--)
                {
                    if (parent.Controls[i] is RibbonPanel panel)
                    {
                        parent.Controls.RemoveAt(i);
                        panel.Dispose();
                    }
                }
                // Every item is removed, tab buttons and other items alike, so tabs read
                // afterwards start from an empty item list and the first one lands at index 0.
                for (int i = parent.Items.Count - 1; i >= 0; i--)
                {
                    parent.Items.RemoveAt(i);
                }
            }
            foreach (XmlNode node2 in node.ChildNodes)
            {
                // ReadSection returns false for anything other than menu and tabs, and only those
                // elements reach ReadControl.
                if (!ReadSection(node2))
                {
                    ReadControl(null, node2);
                }
            }
        }

        private static bool ReadSection(XmlNode node)
        {
            string name = node.Name;
            if (EqualNames(name, "menu"))
            {
                // Children other than button elements are ignored, yet the menu section still
                // counts as handled.
                foreach (XmlNode node2 in node.ChildNodes)
                {
                    if (EqualNames(node2.Name, "button"))
                    {
                        AppButtonXml xml = new AppButtonXml();
                        xml.Read(node2);
                    }
                }
                return true;
            }
            if (EqualNames(name, "tabs"))
            {
                foreach (XmlNode node3 in node.ChildNodes)
                {
                    if (EqualNames(node3.Name, "tab"))
                    {
                        RibbonTabXml xml2 = new RibbonTabXml();
                        xml2.Read(node3);
                    }
                }
                return true;
            }
            return false;
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            RibbonControl control = (RibbonControl)component;
            using (new XmlWriteElement(writer, "ribbon"))
            {
                writer.WriteAttributeString("startFromScratch", "true");
                using (new XmlWriteElement(writer, "tabs"))
                {
                    // Tabs are written in Controls order. New panels are appended to Controls
                    // while their buttons are inserted at a computed index in Items, so this order
                    // can differ from the visible tab order.
                    foreach (Control child in control.Controls)
                    {
                        RibbonPanel panel = child as RibbonPanel;
                        if (panel != null)
                        {
                            new RibbonTabXml().Write(writer, panel);
                        }
                    }
                }
            }
        }
    }
}
