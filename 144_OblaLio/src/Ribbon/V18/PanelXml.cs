/*
 * Reads a tool options panel by passing each child node to ReadGroup. Only nodes named group are
 * handed to PanelGroupXml; any other child node is skipped without error.
 */
using System.Windows.Forms;
using OblaLio.UserInterface;

namespace OblaLio.Ribbon.V18
{
    using DevComponents.DotNetBar;
    using System.Xml;

    class PanelXml : ItemXml
    {
        public void Read(XmlToolOptionsPanel panel, System.Xml.XmlNode node)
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
                PanelGroupXml groupXml = new PanelGroupXml();
                groupXml.Read(panel, node);
            }
        }
    }
}
