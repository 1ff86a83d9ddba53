/*
 * Reads a panel element by passing each child element named "group" to PanelGroupXml and skipping
 * every other child node.
 */
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.Ribbon.V14;
using OblaLio.UserInterface;

namespace OblaLio.Ribbon.V10
{
	class PanelXml : ItemXml
	{
		public void Read(XmlToolOptionsPanel panel, XmlNode node)
		{
			foreach (XmlNode childNode in node.ChildNodes)
			{
				ReadGroup(panel, childNode);
			}
		}
	
		private static void ReadGroup(XmlToolOptionsPanel panel, XmlNode node)
		{
			if (EqualNames(node.Name, "group"))
			{
				PanelGroupXml xml = new PanelGroupXml();
				xml.Read(panel, node);
			}
		}
	}
}
