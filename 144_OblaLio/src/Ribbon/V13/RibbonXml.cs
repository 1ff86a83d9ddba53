/*
 * Reads a "ribbon" XML element into the shared ribbon control and writes the control back out.
 * When startFromScratch is set, Read empties the ribbon, then visits the children in document
 * order. ReadSection consumes "menu", "tabGroups" and "tabs"; anything else is passed to
 * ReadControl with a null parent. Because a tab binds to its tab group at creation, "tabGroups"
 * must precede the "tabs" that use them.
 */
#region Using directives
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using DevComponents.DotNetBar;
using OblaLio.Ribbon.V14;
#endregion

namespace OblaLio.Ribbon.V13
{
    using IComponent = System.ComponentModel.IComponent;
    #region Using directives
    using OblaLio.UICommands;
    using System.ComponentModel;
    using System.Xml;

    #endregion


    public class RibbonXml : ItemXml
    {
        public void Read(XmlNode node)
        {
            // Clearing happens only for "true" as matched by EqualNames. Otherwise new content is
            // merged into the existing ribbon.
            if (EqualNames(ReadAttribute(node, "startFromScratch"), "true"))
            {
                RibbonControl ribbonControl = RibbonManager.Instance.RibbonControl;
                // Iterating from the end keeps indexes stable while removing. Only RibbonPanel
                // controls are removed and disposed.
                for (int i = ribbonControl.Controls.Count - 1; i >= 0; i--)
                {
                    Control panel = ribbonControl.Controls[i];
                    if (panel is RibbonPanel)
                    {
                        ribbonControl.Controls.RemoveAt(i);
                        panel.Dispose();
                    }
                }
                // All items are removed, so the next tab inserted by the fallback scan goes to
                // index 0.
                for (int i = ribbonControl.Items.Count - 1; i >= 0; i--)
                {
                    ribbonControl.Items.RemoveAt(i);
                }
            }
            foreach (XmlNode child in node.ChildNodes)
            {
                if (!ReadSection(child))
                {
                    ReadControl(null, child);
                }
            }
        }

        /// <summary>
        /// Returns true when the node is a known section, even an empty one. Unknown children
        /// inside a section are skipped, and false lets the caller treat the node as a control.
        /// </summary>
        static private bool ReadSection(XmlNode node)
        {
            string name = node.Name;
            if (EqualNames(name, "menu"))
            {
            	foreach (XmlNode child in node.ChildNodes)
            	{
            		if (EqualNames(child.Name, "button"))
            		{
            		    AppButtonXml appButtonXml = new AppButtonXml();
            			appButtonXml.Read(child);
            		}
            	}
                return true;
            }
            if (EqualNames(name, "tabGroups"))
            {
            	foreach (XmlNode child in node.ChildNodes)
            	{
            		if (EqualNames(child.Name, "tabGroup"))
            		{
            		    RibbonTabGroupXml tabGroupXml = new RibbonTabGroupXml();
            			tabGroupXml.Read(child);
            		}
            	}
            	return true;
            }
        	if (EqualNames(name, "tabs"))
        	{
            	foreach (XmlNode child in node.ChildNodes)
            	{
            		if (EqualNames(child.Name, "tab"))
            		{
            		    RibbonTabXml tabXml = new RibbonTabXml();
            			tabXml.Read(child);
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
                // Always emitted as "true", so a reload replaces the ribbon rather than merging.
                // Only the tabs section is written, with panels in their Controls order.
                writer.WriteAttributeString("startFromScratch", "true");
                using (new XmlWriteElement(writer, "tabs"))
                {
                    foreach (Control control in ribbonControl.Controls)
                    {
                        RibbonPanel tab = control as RibbonPanel;
                        if (tab != null)
                        {
                            RibbonTabXml tabXml = new RibbonTabXml();
                            tabXml.Write(writer, tab);
                        }
                    }
                }
            }
        }
    }
}
