/*
 * Fills a mini toolbar from its XML node. An optional layoutOrientation attribute sets the
 * orientation of the toolbar's item container, then every child node is read as a control into
 * that container's SubItems.
 */
using System;
using DevComponents.DotNetBar;
using System.Xml;

using System.Windows.Forms;
using OblaLio.UserInterface;

namespace OblaLio.Ribbon.V18
{
    class MiniToolbarXml : ItemXml
    {
        public void Read(XmlMiniToolbar miniToolbar, System.Xml.XmlNode node)
        {
            string layoutOrientationString = ReadAttribute(node, "layoutOrientation");
            if (!String.IsNullOrEmpty(layoutOrientationString))
            {
                // Text other than vertical or horizontal, as matched by EqualNames, is ignored and
                // leaves the container's current orientation.
                if (EqualNames(layoutOrientationString, eOrientation.Vertical))
                {
                    miniToolbar.ItemContainer.LayoutOrientation = eOrientation.Vertical;
                }
                else if (EqualNames(layoutOrientationString, eOrientation.Horizontal))
                {
                    miniToolbar.ItemContainer.LayoutOrientation = eOrientation.Horizontal;
                }
            }

            SubItemsCollection subItems = miniToolbar.ItemContainer.SubItems;
            foreach (XmlNode child in node.ChildNodes)
            {
                ReadControl(subItems, child);
            }
        }
    }
}
