/*
 * Reads a "group" element into an XmlToolOptionsPanel. The group with the element's id is looked
 * up first and created only when absent. Command attributes are then applied, and every child node
 * is read into the group's SubItems.
 */
using System.Xml;
using OblaLio.UserInterface;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V20
{
    class PanelGroupXml : ItemXml
    {
        public void Read(XmlToolOptionsPanel panel, XmlNode node)
        {
            SubItemsCollection subItems = CreateGroupControl(panel, node).SubItems;

            foreach (XmlNode childNode in node.ChildNodes)
            {
                ReadControl(subItems, childNode);
            }
        }

        private static DynamicToolOptionsPanelGroup CreateGroupControl(XmlToolOptionsPanel panel, XmlNode node)
        {
            string id = ReadAttribute(node, "id");

            // Because a found group is reused, repeated elements with the same id add their
            // children to one group rather than creating a second one.
            DynamicToolOptionsPanelGroup group = panel.FindGroup(id);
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
