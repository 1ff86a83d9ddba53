/*
 * Reads a tool options panel element by passing each child named "group" to a new PanelGroupXml.
 * Every other child node, including text and comment nodes, is skipped without error.
 */
using System.Xml;
using OblaLio.UserInterface;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.Ribbon.V20
{
    class PanelXml:ItemXml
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
                PanelGroupXml groupXml = new PanelGroupXml();
                groupXml.Read(panel, node);
            }
        }
    }
}
