/*
 * Reads a tool options panel definition by handing each child named "group" to a new
 * PanelGroupXml; children with any other name are skipped.
 */
using DevComponents.DotNetBar;
using OblaLio.UserInterface;
using System.Xml;
namespace OblaLio.Ribbon.V21
{
	internal class PanelXml : ItemXml
	{
		public void Read(XmlToolOptionsPanel panel, XmlNode node)
		{
			XmlNode xmlNode;
			foreach (XmlNode item in node.ChildNodes)
			{
				xmlNode = item;
				ReadGroup(panel, xmlNode);
			}
		}

		private static void ReadGroup(XmlToolOptionsPanel panel, XmlNode node)
		{
			if (EqualNames(node.Name, "group"))
			{
				PanelGroupXml panelGroupXml = new PanelGroupXml();
				panelGroupXml.Read(panel, node);
			}
		}
	}
}
