/*
 * Configures an XmlMiniToolbar from XML. An optional layoutOrientation attribute sets the
 * orientation of its ItemContainer, and ReadControl reads each child node into that container's
 * SubItems. A layoutOrientation value that matches neither Vertical nor Horizontal leaves the
 * orientation as it was.
 */
using OblaLio.UserInterface;
using System.Xml;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V20
{
    class MiniToolbarXml : ItemXml
    {
        public void Read(XmlMiniToolbar miniToolbar, XmlNode node)
        {
            string layoutOrientationStr = ReadAttribute(node, "layoutOrientation");
            if (!string.IsNullOrEmpty(layoutOrientationStr))
            {
                if (EqualNames(layoutOrientationStr, eOrientation.Vertical))
                {
                    miniToolbar.ItemContainer.LayoutOrientation = eOrientation.Vertical;
                }
                else if (EqualNames(layoutOrientationStr, eOrientation.Horizontal))
                {
                    miniToolbar.ItemContainer.LayoutOrientation = eOrientation.Horizontal;
                }
            }
            SubItemsCollection subItems = miniToolbar.ItemContainer.SubItems;

            foreach (XmlNode childNode in node.ChildNodes)
            {
                ReadControl(subItems, childNode);
            }
        }
    }
}
