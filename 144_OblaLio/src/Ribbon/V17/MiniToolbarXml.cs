/*
 * Fills a mini toolbar's item container from an XML node. An optional layoutOrientation attribute
 * sets the container's orientation, and each child node is passed to ReadControl to be added to
 * the container's sub items.
 */
namespace OblaLio.Ribbon.V17
{
    using System.Xml;

    using DevComponents.DotNetBar;

    internal class MiniToolbarXml : ItemXml
    {
        /// <summary>
        /// Read
        /// </summary>
        /// <param name="miniToolbar"></param>
        /// <param name="node"></param>
        public void Read(OblaLio.UserInterface.XmlMiniToolbar miniToolbar, XmlNode node)
        {
            string layoutOrientation = ReadAttribute(node, "layoutOrientation");
            if (!string.IsNullOrEmpty(layoutOrientation))
            {
                // Text matching neither Vertical nor Horizontal is ignored, leaving the current
                // orientation in place.
                if (EqualNames(layoutOrientation, eOrientation.Vertical))
                {
                    miniToolbar.ItemContainer.LayoutOrientation = eOrientation.Vertical;
                }
                else if (EqualNames(layoutOrientation, eOrientation.Horizontal))
                {
                    miniToolbar.ItemContainer.LayoutOrientation = eOrientation.Horizontal;
                }
            }

            SubItemsCollection contents = miniToolbar.ItemContainer.SubItems;
            foreach (XmlNode child in node.ChildNodes)
            {
                ReadControl(contents, child);
            }
        }
    }
}
