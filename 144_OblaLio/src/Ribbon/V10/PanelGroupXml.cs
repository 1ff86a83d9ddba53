/*
 * Reads a group element into a tool options panel: the group with the element's id is reused or,
 * when absent, created and added, so repeated ids merge into one group; command attributes are
 * then applied and every child node is read into its SubItems.
 */
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.Ribbon.V14;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.Ribbon.V10
{
	class PanelGroupXml : ItemXml
	{
		public void Read(XmlToolOptionsPanel panel, XmlNode node)
		{
			SubItemsCollection childSubItems = CreateGroupControl(panel, node).SubItems;

			foreach (XmlNode childNode in node.ChildNodes)
			{
				ReadControl(childSubItems, childNode);
			}
		}

		private static DynamicToolOptionsPanelGroup CreateGroupControl(XmlToolOptionsPanel panel, XmlNode node)
		{
			string id = ReadAttribute(node, "id");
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
