/*
 * Loads the layout of an XML mini toolbar. It sets the item container's orientation from the
 * layoutOrientation attribute, then reads every child node as a control into that container's
 * SubItems.
 */
using System.Xml;
using DevComponents.DotNetBar;
using OblaLio.UserInterface;

namespace OblaLio.Ribbon.V14
{
    class MiniToolbarXml : ItemXml
    {
        public void Read(XmlMiniToolbar miniToolbar, XmlNode node)
        {
            string layoutOrientationString = ReadAttribute(node, "layoutOrientation");
            if (!string.IsNullOrEmpty(layoutOrientationString))
            {
                // The text is compared with the enum member names through EqualNames. A value that
                // matches neither Vertical nor Horizontal is ignored, and the orientation stays as
                // it was.
                if (EqualNames(layoutOrientationString, eOrientation.Vertical))
                    miniToolbar.ItemContainer.LayoutOrientation = eOrientation.Vertical;
                else if (EqualNames(layoutOrientationString, eOrientation.Horizontal))
                    miniToolbar.ItemContainer.LayoutOrientation = eOrientation.Horizontal;
            }

			SubItemsCollection items = miniToolbar.ItemContainer.SubItems;
            foreach (XmlNode child in node.ChildNodes)
            {
                ReadControl(items, child);
            }
        }
    }
}
