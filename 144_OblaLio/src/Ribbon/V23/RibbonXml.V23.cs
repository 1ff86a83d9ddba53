using System.ComponentModel;
using System.Xml;
using OblaLio.Ribbon.V22;

namespace OblaLio.Ribbon.V23
{
    using IComponent = System.ComponentModel.IComponent;
    /// <summary>
    /// Xml element parser for Ribbon elements.
    /// </summary>
    public class RibbonXml : ItemXml
    {
        /// <summary>
        /// Reads a section from an xml node for the Ribbon. Provides recursion into a section that matches the object defined by the section's internal properties.
        /// </summary>
        /// <param name="node">Location of the element in the xml document.</param>
        public void Read(XmlNode node)
        {
            // Only the literal "true" (as EqualNames compares it) clears the ribbon; any other
            // value adds onto what is there.
            if (EqualNames(ReadAttribute(node, "startFromScratch"), "true"))
            {
                DevComponents.DotNetBar.RibbonControl control = RibbonManager.Instance.RibbonControl;

                // Clear all members of the Ribbon and the Controls in the Ribbon
                for (int i = control.Controls.Count - 1; i >= 0; i--)
                    if (control.Controls[i] is DevComponents.DotNetBar.RibbonPanel panel)
                    {
                        control.Controls.RemoveAt(i);
                        panel.Dispose();
                    }

                // Removes every item, including the start button and any non-tab items, not only
                // tabs.
                for (int i = control.Items.Count - 1; i >= 0; i--)
                    control.Items.RemoveAt(i);
            }

            // Add the tabs, buttons, etc. one at a time as defined in the xml file.
            foreach (XmlNode child in node.ChildNodes)
                if (!ReadSection(child))
                    ItemXml.ReadControl(null, child);
        }

        // Read each main section of the Ribbon Xml.
        static bool ReadSection(XmlNode node)
        {
            string sectionName = node.Name;
            // Each recognised section returns true; any other child is handed to ReadControl with
            // no parent.
            if (EqualNames(sectionName, "menu"))
            {
                // Read through the XML definition of the menu.
                foreach (XmlNode child in node.ChildNodes)
                    if (EqualNames(child.Name, "button"))
                        new AppButtonXml().Read(child);
                return true;
            }
            // Tab groups must come before tabs in the file, since a tab only finds its group if it
            // already exists.
            if (EqualNames(sectionName, "tabGroups"))
            {
                foreach (XmlNode child in node.ChildNodes)
                    if (EqualNames(child.Name, "tabGroup"))
                        new RibbonTabGroupXml().Read(child);
                return true;
            }
            if (EqualNames(sectionName, "tabs"))
            {
                foreach (XmlNode child in node.ChildNodes)
                    if (EqualNames(child.Name, "tab"))
                        new RibbonTabXml().Read(child);
                return true;
            }       

            return false;  
        }

        /// <summary>
        /// Writes a 'ribbon' element to an xml document.
        /// </summary>
        /// <param name="writer">Document xml writer.</param>
        /// <param name="component">Control to be described.</param>
        public void Write(XmlWriter writer, IComponent component)
        {
            DevComponents.DotNetBar.RibbonControl control = (DevComponents.DotNetBar.RibbonControl)component;

            using (new XmlWriteElement(writer, "ribbon"))
            {
                // Always written as "true" so reading the output back replaces the whole ribbon.
                writer.WriteAttributeString("startFromScratch", "true");

                using (new XmlWriteElement(writer, "tabs"))
                {
                    // Only panels and their tabs are written; menu, tab groups and other items are
                    // not, so a round trip loses them.
                    foreach (System.Windows.Forms.Control child in control.Controls)
                    {
                        DevComponents.DotNetBar.RibbonPanel panel = child as DevComponents.DotNetBar.RibbonPanel;
                        if (panel != null)
                        {
                            RibbonTabXml tabXml = new RibbonTabXml();
                            tabXml.Write(writer, panel);
                        }
                    }
                }
            }
        }
  
        /// <summary>
        /// XML-driven ribbon parser.
        /// </summary>
        public RibbonXml() { }
    }
}
