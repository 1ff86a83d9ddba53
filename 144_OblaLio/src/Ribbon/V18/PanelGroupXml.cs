/*
 * Reads one group of a tool options panel from XML. If the panel already has a group with the
 * node's id, that group is reused; otherwise a new XmlToolOptionsPanelGroup is created, named and
 * added. Each child node is then read as a control into the group's SubItems.
 */
using OblaLio.UserInterface;
using OblaLio.UICommands;
using System.Windows.Forms;

namespace OblaLio.Ribbon.V18
{
    using DevComponents.DotNetBar;
    using System.Xml;

    class PanelGroupXml : ItemXml
    {
        public void Read(XmlToolOptionsPanel panel, System.Xml.XmlNode node)
        {
            SubItemsCollection subItems = CreateGroupControl(panel, node).SubItems;
            foreach (XmlNode child in node.ChildNodes)
            {
                ReadControl(subItems, child);
            }
        }

        private static DynamicToolOptionsPanelGroup CreateGroupControl(XmlToolOptionsPanel panel, System.Xml.XmlNode node)
        {
            string id = ReadAttribute(node, "id");
            DynamicToolOptionsPanelGroup group = panel.FindGroup(id);
            // Reusing a found group lets a later node add items to a group defined earlier instead
            // of adding a second group with the same id.
            if (group == null)
            {
                group = new XmlToolOptionsPanelGroup();
                group.Name = id;
                panel.AddGroup(group);
            }
            ReadCommandAttributes(node, group);
            return group;
        }
    }
}
