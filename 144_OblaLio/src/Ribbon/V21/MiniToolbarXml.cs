/*
 * Fills a mini toolbar's item container from an XML node: an optional layoutOrientation is
 * applied, then each child node goes through ReadControl.
 */
using DevComponents.DotNetBar;
using OblaLio.UserInterface;
using System.Xml;
namespace OblaLio.Ribbon.V21
{
	internal class MiniToolbarXml : ItemXml
	{
		public void Read(XmlMiniToolbar miniToolbar, XmlNode node)
		{
			string text = ReadAttribute(node, "layoutOrientation");
			// An absent or unrecognized value leaves the container's orientation unchanged.
			if (!string.IsNullOrEmpty(text))
			{
				if (EqualNames(text, eOrientation.Horizontal))
				{
					miniToolbar.ItemContainer.LayoutOrientation = eOrientation.Horizontal;
				}
				else if (EqualNames(text, eOrientation.Vertical))
				{
					miniToolbar.ItemContainer.LayoutOrientation = eOrientation.Vertical;
				}
			}
			SubItemsCollection subItems = miniToolbar.ItemContainer.SubItems;
			XmlNode xmlNode;
			foreach (XmlNode item in node.ChildNodes)
			{
				xmlNode = item;
				ItemXml.ReadControl(subItems, xmlNode);
			}
		}
	}
}
