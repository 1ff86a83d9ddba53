/*
 * Fills an existing mini toolbar from XML: an optional layoutOrientation attribute sets the
 * orientation of its ItemContainer, and every child node is read by ReadControl into that
 * container's SubItems, with no item created for the toolbar itself.
 */
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.Ribbon.V14;

namespace OblaLio.Ribbon.V10
{
	class MiniToolbarXml : ItemXml
	{
		public void Read(UserInterface.XmlMiniToolbar miniToolbar, XmlNode node)
		{
			string layoutOrientation = ReadAttribute(node, "layoutOrientation");
			if (!string.IsNullOrEmpty(layoutOrientation))
			{
				if (EqualNames(layoutOrientation, eOrientation.Horizontal))
					miniToolbar.ItemContainer.LayoutOrientation = eOrientation.Horizontal;
				else if (EqualNames(layoutOrientation, eOrientation.Vertical))
					miniToolbar.ItemContainer.LayoutOrientation = eOrientation.Vertical;
			}
			SubItemsCollection childSubItems = miniToolbar.ItemContainer.SubItems;

			foreach (XmlNode childNode in node.ChildNodes)
			{
				ReadControl(childSubItems, childNode);
			}
		}
	}
}
