/*
 * Finds or appends a ControlContainerItem by id, forces its resize, stretch and customize
 * settings, and reads child elements into its SubItems. Write emits only the id.
 */
using System.ComponentModel;
using System.Xml;
using DevComponents.DotNetBar;
namespace OblaLio.Ribbon.V22
{
	using IComponent = System.ComponentModel.IComponent;
	public class ControlContainerXml : ItemXml
	{
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			ControlContainerItem controlContainerItem = ControlContainerXml.CreateControlContainerItem(parentSubItems, node);
			foreach (XmlNode childNode in node.ChildNodes)
			{
				ItemXml.ReadControl(controlContainerItem.SubItems, childNode);
			}
		}

		private static ControlContainerItem CreateControlContainerItem(SubItemsCollection parentSubItems, XmlNode node)
		{
			ControlContainerItem controlContainerItem = ItemXml.DemandComponent<ControlContainerItem>(parentSubItems, node);
			// These three settings are fixed in code and reapplied on each read, so the XML cannot
			// change them and a reused item is reset to them.
			controlContainerItem.AllowItemResize = true;
			controlContainerItem.CanCustomize = false;
			controlContainerItem.Stretch = true;
			return controlContainerItem;
		}

		public void Write(XmlWriter writer, IComponent component)
		{
			ControlContainerItem controlContainerItem = (ControlContainerItem)component;
			using (new XmlWriteElement(writer, "controlContainer"))
			{
				writer.WriteAttributeString("id", controlContainerItem.Name);
			}
		}
	}
}
