/*
 * Reads a panel element by giving each child named "group" to a new PanelGroupXml reader. Every
 * other child node is skipped.
 */
using System.Xml;
using OblaLio.UserInterface;

namespace OblaLio.Ribbon.V14
{
    class PanelXml : ItemXml
    {
        public void Read(XmlToolOptionsPanel panel, XmlNode node)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                ReadGroup(panel, child);
            }
        }

        private static void ReadGroup(XmlToolOptionsPanel panel, XmlNode node)
        {
            if (EqualNames(node.Name, "group"))
            {
                var group = new PanelGroupXml();
                group.Read(panel, node);
            }
        }
    }
}
