/*
 * Reads one group element of a tool options panel. It finds the group named by the id attribute or
 * creates it, applies command attributes, and then reads every child node as a control into the
 * group's SubItems.
 */
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UserInterface;

namespace OblaLio.Ribbon.V14
{
    class PanelGroupXml : ItemXml
    {
        public void Read(XmlToolOptionsPanel panel, XmlNode node)
        {
            SubItemsCollection buttons = CreateGroupControl(panel, node).SubItems;
            foreach (XmlNode child in node.ChildNodes)
            {
                ReadControl(buttons, child);
            }
        }

        private static DynamicToolOptionsPanelGroup CreateGroupControl(
            XmlToolOptionsPanel panel,
            XmlNode node)
        {
            string name = ReadAttribute(node, "id");
            // Because an existing group is reused, two group elements with the same id put their
            // controls into one group instead of creating a second group.
            DynamicToolOptionsPanelGroup group = panel.FindGroup(name);

            if (group == null)
            {
                // A new group goes through panel.AddGroup, which initialises it and then adds it
                // to the explorer bar.
                group = new XmlToolOptionsPanelGroup { Name = name };
                panel.AddGroup(group);
            }

            ReadCommandAttributes(node, group);
            return group;
        }
    }
}
