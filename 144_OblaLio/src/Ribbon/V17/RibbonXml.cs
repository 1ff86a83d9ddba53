/*
 * Loads a ribbon description from XML into the shared ribbon control and writes its tabs back out.
 * Read can first empty the ribbon, then passes each child element to ReadSection, which sends
 * menu, tabGroups and tabs sections to their readers; other elements go to ReadControl. Write
 * marks its output startFromScratch, so reading it back clears the ribbon before rebuilding the
 * tabs.
 */
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Ribbon.V16;

namespace OblaLio.Ribbon.V17
{
  using IComponent = System.ComponentModel.IComponent;
  public class RibbonXml : ItemXml
  {
    public void Read(XmlNode node)
    {
      if (EqualNames(ReadAttribute(node, "startFromScratch"), "true"))
      {
        RibbonControl ribbon = RibbonManager.Instance.RibbonControl;
        // Walking backwards keeps unvisited indexes valid after RemoveAt; each panel is disposed
        // as soon as it leaves Controls, before Items is emptied.
        for (int i = ribbon.Controls.Count - 1; i >= 0; i--)
        {
          if (ribbon.Controls[i] is RibbonPanel)
          {
            Control panel = ribbon.Controls[i];
            ribbon.Controls.RemoveAt(i);
            panel.Dispose();
          }
        }
        for (int i = ribbon.Items.Count - 1; i >= 0; i--)
          ribbon.Items.RemoveAt(i);
      }
      // An element that ReadSection does not recognise is read as a control with a null parent.
      foreach (XmlNode child in node.ChildNodes)
        if (!ReadSection(child))
          ReadControl(null, child);
    }

    private static bool ReadSection(XmlNode node)
    {
      string name = node.Name;
      if (EqualNames(name, "menu"))
      {
        foreach (XmlNode child in node.ChildNodes)
        {
          if (EqualNames(child.Name, "button"))
          {
            AppButtonXml xml = new AppButtonXml();
            xml.Read(child);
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
            RibbonTabGroupXml xml = new RibbonTabGroupXml();
            xml.Read(child);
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
            RibbonTabXml xml = new RibbonTabXml();
            // RibbonTabXml resolves to the class in this namespace, which is found before the
            // imported V16 one.
            xml.Read(child);
          }
        }
        return true;
      }
      return false;
    }

    public void Write(XmlWriter writer, IComponent component)
    {
      RibbonControl ribbon = (RibbonControl)component;
      using (new XmlWriteElement(writer, "ribbon"))
      {
        // Only the tabs section is written, so menu and tab group definitions are not part of the
        // output.
        writer.WriteAttributeString("startFromScratch", "true");
        using (new XmlWriteElement(writer, "tabs"))
        {
          foreach (Control control in ribbon.Controls)
          {
            RibbonPanel tab = control as RibbonPanel;
            if (tab != null)
              new RibbonTabXml().Write(writer, tab);
          }
        }
      }
    }
  }
}
