/*
 * Gets or appends a ControlContainerItem by id, forces it to be resizable, stretched and
 * non-customizable, and reads its child elements into its sub-items. Write emits only the id.
 */
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V17
{
    using IComponent = System.ComponentModel.IComponent;
    public class ControlContainerXml : ItemXml
    {
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            SubItemsCollection subItems = CreateControlContainerItem(parentSubItems, node).SubItems;
            foreach (XmlNode childNode in node.ChildNodes)
                ReadControl(subItems, childNode);
        }

        private static ControlContainerItem CreateControlContainerItem(SubItemsCollection parentSubItems, XmlNode node)
        {
            ControlContainerItem item = DemandComponent<ControlContainerItem>(parentSubItems, node);
            // These three settings are fixed in code, so matching attributes on the element have
            // no effect.
            item.AllowItemResize = true;
            item.CanCustomize = false;
            item.Stretch = true;
            return item;
        }

        public void Write(XmlWriter writer, IComponent component)
        {
            // The direct cast throws InvalidCastException when the component is not a
            // ControlContainerItem.
            ControlContainerItem controlContainer = (ControlContainerItem)component;
            using (XmlWriteElement element = new XmlWriteElement(writer, "controlContainer"))
            {
                writer.WriteAttributeString("id", controlContainer.Name);
            }
        }
    }
}
