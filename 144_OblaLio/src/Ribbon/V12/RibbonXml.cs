/*
 * Loads a "ribbon" XML element into the shared ribbon control and writes that control back out.
 * Read can clear the ribbon first. It then passes each child, in document order, to ReadSection,
 * which handles "menu", "tabGroups" and "tabs"; any other child goes to ReadControl with no
 * parent. A tab looks up its tab group when it is created, so "tabGroups" has to come before any
 * "tabs" section that refers to it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using DevComponents.DotNetBar;
using OblaLio.Ribbon.V14;

namespace OblaLio.Ribbon.V12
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
            // Only the value "true", as compared by EqualNames, clears the ribbon. Any other
            // value, or none, adds to what is already there.
            if (EqualNames(ReadAttribute(node, "startFromScratch"), "true"))
            {
                RibbonControl ribbonControl = RibbonManager.Instance.RibbonControl;
                // Walks backwards so that RemoveAt does not shift controls not yet visited. Each
                // removed panel is disposed.
                for (int i = ribbonControl.Controls.Count - 1; i >= 0; i--)
                {
                    if (ribbonControl.Controls[i] is RibbonPanel)
                    {
                        Control panel = ribbonControl.Controls[i];
                        ribbonControl.Controls.RemoveAt(i);
                        panel.Dispose();
                    }
                }
                // Every item is removed. With an empty list, the fallback scan places the first
                // new tab at index 0.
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
        /// Returns true for a known section even when it holds no matching children. Children with
        /// other names inside a section are ignored.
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
                // Always writes "true", so reading this output back clears the ribbon first. Only
                // the tabs section is emitted, with panels in their Controls order.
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
