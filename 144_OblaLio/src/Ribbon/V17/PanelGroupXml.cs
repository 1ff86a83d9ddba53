/*
 * Reads one group of a tool options panel. The group is looked up by its id, then created and
 * added to the panel when absent. It is given command attributes and filled by passing each child
 * node to ReadControl.
 */
namespace OblaLio.Ribbon.V17
{
    using System.Xml;

    using DevComponents.DotNetBar;

    internal class PanelGroupXml : ItemXml
    {
        /// <summary>
        /// Read
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="node"></param>
        public void Read(OblaLio.UserInterface.XmlToolOptionsPanel panel, XmlNode node)
        {
            SubItemsCollection contents = CreateGroupControl(panel, node).SubItems;
            System.Diagnostics.Debug.Assert(contents != null);
            foreach (XmlNode child in node.ChildNodes)
            {
                ReadControl(contents, child);
            }
        }

        private static OblaLio.UserInterface.DynamicToolOptionsPanelGroup CreateGroupControl(OblaLio.UserInterface.XmlToolOptionsPanel panel, XmlNode node)
        {
            string id = ReadAttribute(node, "id");
            // A found group is reused, so a repeated id adds further items to the same group
            // instead of creating a second one.
            OblaLio.UserInterface.DynamicToolOptionsPanelGroup view = panel.FindGroup(id);
            if (view == null)
            {
                view = new OblaLio.UserInterface.XmlToolOptionsPanelGroup();
                view.Name = id;
                panel.AddGroup(view);
            }
            ReadCommandAttributes(node, view);
            return view;
        }
    }
}
