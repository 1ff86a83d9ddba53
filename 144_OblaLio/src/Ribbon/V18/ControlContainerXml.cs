/*
 * Reads a "controlContainer" element into a ControlContainerItem found or created by id, then
 * reads child elements into its SubItems through ReadControl. Write emits only the id.
 */
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V18
{
    using IComponent = System.ComponentModel.IComponent;
    public class ControlContainerXml : ItemXml
    {
        public void Read(DevComponents.DotNetBar.SubItemsCollection parentSubItems, System.Xml.XmlNode node)
        {
            SubItemsCollection subItems = CreateControlContainerItem(parentSubItems, node).SubItems;

            foreach (XmlNode childNode in node.ChildNodes)
            {
                ReadControl(subItems, childNode);
            }
        }

        static ControlContainerItem CreateControlContainerItem(SubItemsCollection parentSubItems, XmlNode node)
        {
            ControlContainerItem component = DemandComponent<ControlContainerItem>(parentSubItems, node);
            // These three settings are forced on every read, overriding the values of a reused
            // item, and no attribute controls them.
            component.AllowItemResize = true;
            component.CanCustomize = false;
            component.Stretch = true;

            return component;
        }
        public void Write(XmlWriter writer, IComponent component)
        {
            ControlContainerItem container = (ControlContainerItem)component;
            using (new XmlWriteElement(writer, "controlContainer"))
            {
                writer.WriteAttributeString("id", container.Name);
            }
        }
    }
}
