using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;

namespace OblaLio.Ribbon.V21
{
    using IComponent = System.ComponentModel.IComponent;
    /// <summary>
    /// Serialization for control containers
    /// </summary>
    public class ControlContainerXml : ItemXml
    {
        /// <summary>
        /// Read items from an Xml element for a group.
        /// </summary>
        public void Read(SubItemsCollection parentSubItems, XmlNode node)
        {
            // Create control container item
            var subItems = CreateControlContainerItem(parentSubItems, node).SubItems;

            // Add controls to items collection
            foreach (XmlNode childNode in node.ChildNodes)
            {
                // Controls do not always create an item
                ReadControl(subItems, childNode);
            }
        }

        /// <summary>
        /// Lets the hosted control resize and stretch, and keeps it out of user customisation.
        /// </summary>
        private static ControlContainerItem CreateControlContainerItem(SubItemsCollection parentSubItems, XmlNode node)
        {
            var container = DemandComponent<ControlContainerItem>(parentSubItems, node);
            container.AllowItemResize = true;
            container.CanCustomize = false;
            container.Stretch = true;
            return container;
        }

        /// <summary>
        /// Write a ControlContainerItem to Xml
        /// </summary>
        public void Write(XmlWriter writer, IComponent component)
        {
            var container = (ControlContainerItem)component;
            // Only the id is written. Child controls are not written out.
            using (new XmlWriteElement(writer, "controlContainer"))
            {
                writer.WriteAttributeString("id", container.Name);
            }
        }
    }
}
