/*
 * Reads one "group" element into a tool options panel. The group is looked up by its id and
 * created only if it is missing, and then each child node is added to the group's sub-items
 * through ReadControl.
 */
using DevComponents.DotNetBar;
using OblaLio.UserInterface;
using System.Xml;
namespace OblaLio.Ribbon.V21
{
	internal class PanelGroupXml : ItemXml
	{
		public void Read(XmlToolOptionsPanel panel, XmlNode node)
		{
			DynamicToolOptionsPanelGroup dynamicToolOptionsPanelGroup = CreateGroupControl(panel, node);
			SubItemsCollection subItems = dynamicToolOptionsPanelGroup.SubItems;
			XmlNode xmlNode;
			foreach (XmlNode item in node.ChildNodes)
			{
				xmlNode = item;
				ItemXml.ReadControl(subItems, xmlNode);
			}
		}

		private static DynamicToolOptionsPanelGroup CreateGroupControl(XmlToolOptionsPanel panel, XmlNode node)
		{
			string element = ReadAttribute(node, "id");
			// Because an existing group is reused, two group elements with the same id merge, with
			// the second appending its children after those of the first.
			DynamicToolOptionsPanelGroup dynamicToolOptionsPanelGroup = panel.FindGroup(element);
			if (dynamicToolOptionsPanelGroup == null)
			{
				dynamicToolOptionsPanelGroup = new XmlToolOptionsPanelGroup();
				dynamicToolOptionsPanelGroup.Name = element;
				panel.AddGroup(dynamicToolOptionsPanelGroup);
			}
			ItemXml.ReadCommandAttributes(node, dynamicToolOptionsPanelGroup);
			return dynamicToolOptionsPanelGroup;
		}
	}
}
