/*
 * Reads a tool options panel by passing each child node whose name matches "group" to a new
 * PanelGroupXml.
 */
namespace OblaLio.Ribbon.V17
{
    using System.Xml;

    using DevComponents.DotNetBar;

    /// <summary>
    /// PanelXml
    /// </summary>
    internal class PanelXml : ItemXml
    {
        /// <summary>
        /// Read
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="node"></param>
        public void Read(OblaLio.UserInterface.XmlToolOptionsPanel panel, XmlNode node)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                ReadGroup(panel, child);
            }
        }

        private static void ReadGroup(OblaLio.UserInterface.XmlToolOptionsPanel panel, XmlNode node)
        {
            // Children whose name does not match, including text or comment nodes, are skipped
            // without error.
            if (EqualNames(node.Name, "group"))
            {
                PanelGroupXml groupXml = new PanelGroupXml();
                groupXml.Read(panel, node);
            }
        }
    }
}
