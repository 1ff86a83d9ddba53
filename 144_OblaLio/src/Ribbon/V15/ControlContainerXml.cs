/*
 * Reads control container nodes into ControlContainerItem instances with fixed layout settings and
 * reads child nodes into their sub-items. Write turns them back into "controlContainer" elements
 * that carry only the id.
 */
namespace OblaLio.Ribbon.V15
{
    using DevComponents.DotNetBar;
    using System.Xml;

    public class ControlContainerXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            SubItemsCollection subItems = CreateControlContainerItem(parentSubItems, node).SubItems;
            foreach (XmlNode node2 in node.ChildNodes)
            {
                ItemXml.ReadControl(subItems, node2);
            }
        }

        private static ControlContainerItem CreateControlContainerItem(SubItemsCollection parentSubItems, XmlNode node)
        {
            ControlContainerItem item = DemandComponent<ControlContainerItem>(parentSubItems, node);
            // These settings are fixed in code rather than read from attributes: the item can
            // resize and stretch, and customization is switched off.
            item.AllowItemResize = true;
            item.CanCustomize = false;
            item.Stretch = true;
            return item;
        }

        public void Write(XmlWriter writer, System.ComponentModel.IComponent component)
        {
            ControlContainerItem item = (ControlContainerItem) component;
            using (new XmlWriteElement(writer, "controlContainer"))
            {
                // Neither the settings nor the sub-items are written.
                writer.WriteAttributeString("id", item.Name);
            }
        }
    }
}
