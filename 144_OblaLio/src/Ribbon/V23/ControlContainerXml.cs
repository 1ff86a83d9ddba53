using System.Xml;
using DevComponents.DotNetBar;
using System.ComponentModel;

namespace OblaLio.Ribbon.V23
{
	using IComponent = System.ComponentModel.IComponent;
	/// <summary>
	/// This class defines how to read/write in XML a ControlContainerXml instance
	/// </summary>
	public class ControlContainerXml : ItemXml
	{
		#region IItemXml Members

		/// <summary>
		/// Reads a XML node to create and add the child item to the parent
		/// </summary>
		/// <param name="parentSubItems">The parent SubItems collection</param>
		/// <param name="node">The XML node defining the child item</param>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			SubItemsCollection subItems = CreateControlContainerItem(parentSubItems, node).SubItems;
			foreach (XmlNode childNode in node.ChildNodes)
			{
				ReadControl(subItems, childNode);
			}
		}

		static ControlContainerItem CreateControlContainerItem(SubItemsCollection parentSubItems, XmlNode node)
		{
			ControlContainerItem controlContainerItem = DemandComponent<ControlContainerItem>(parentSubItems, node);
			// These three settings are fixed and not read from XML, so the control may be resized
			// and stretched but not customized by the user.
			controlContainerItem.AllowItemResize = true;
			controlContainerItem.CanCustomize = false;
			controlContainerItem.Stretch = true;
			return controlContainerItem;
		}

		/// <summary>
		/// Writes the child item as a XML node in the parent XML node
		/// </summary>
		/// <param name="writer">The XML writer</param>
		/// <param name="component">The child item to write as XML</param>
		public void Write(XmlWriter writer, IComponent component)
		{
			ControlContainerItem controlContainerItem = (ControlContainerItem)component;
			using (new XmlWriteElement(writer, "controlContainer"))
			{
				// Only the id is written; child nodes read by Read are not written back.
				writer.WriteAttributeString("id", controlContainerItem.Name);
			}
		}

		#endregion
	}
}
