namespace OblaLio.Ribbon.V16
{
	using System.Xml;
	using System.ComponentModel;
	using DevComponents.DotNetBar;

	public class ControlContainerXml : ItemXml
	{
		/// <summary>
		/// Reads content into a <see cref="ControlContainerItem"/>.
		/// </summary>
		/// <param name="node">Node.</param>
		/// <param name="parentSubItems">Parent collection.</param>
		/// <remarks>
		/// <para>
		/// If <paramref name="node"/> has declares a valid <c>id</c> attribute and the ID matches
		/// a <see cref="ControlContainerItem"/>'s <see cref="Component.Site"/> <c>Name</c>, that <c>control</c> will
		/// be returned. Otherwise it will create a new <c>controlContainer</c> and return it. Support for
		/// the <c>id</c> declaration is required for further declaration or patching of the
		/// <see cref="ControlContainerItem"/>. An potential <c>id</c> declaration is performed in the associated
		/// <see cref="Write(XmlWriter, IComponent)"/>.
		/// </para>
		/// <para>
		/// Components found in <c>ControlContainerItem</c>s are added to their owner's <see cref="BaseItem.SubItems"/> collection.
		/// </para>
		/// </remarks>
		public void Read(SubItemsCollection parentSubItems, XmlNode node)
		{
			var containerItem = CreateControlContainerItem(parentSubItems, node);
			var subItems = containerItem.SubItems;
			foreach (XmlNode childNode in node.ChildNodes)
			{
				ReadControl(subItems, childNode);
			}
		}

		/// <summary>
		/// Creates a ControlContainerItem
		/// </summary>
		/// <param name="node">Node.</param>
		/// <param name="parentSubItems">Parent collection.</param>
		/// <returns>New ControlContainerItem.</returns>
		private static ControlContainerItem CreateControlContainerItem(SubItemsCollection parentSubItems, XmlNode node)
		{
			ControlContainerItem item = DemandComponent<ControlContainerItem>(parentSubItems, node);
			// These flags are set on every read, so markup cannot override them on a reused item.
			item.AllowItemResize = true;
			item.CanCustomize = false;
			item.Stretch = true;

			return item;
		}

		/// <summary>
		/// Writes <c>controlContainer</c> elements from the <see cref="ItemXml.Write(XmlWriter, IComponent)"/> or contained
		/// controls (i.e. widgets).
		/// </summary>
		/// <param name="writer">Writer.</param>
		/// <param name="component"><see cref="ControlContainerItem"/> from which to construct the <c>controlContainer</c> element.</param>
		/// <remarks>
		/// <para>
		/// <see cref="ControlContainerItem"/> controls are never written by <see cref="ItemXml.Write(XmlWriter, IComponent)"/> since
		/// they wrap the more detailed definitions provided by other control-specific <see cref="ItemXml.Write(XmlWriter, IComponent)"/>
		/// calls. An actual <see cref="ControlContainerItem"/> element is therefore never naturally outputted.
		/// </para>
		/// </remarks>
		public void Write(XmlWriter writer, IComponent component)
		{
			ControlContainerItem item = (ControlContainerItem)component;

			using (new XmlWriteElement(writer, "controlContainer"))
			{
				// Only the id is written; the wrapped control and the child items are not written
				// here.
				writer.WriteAttributeString("id", item.Name);
			}
		}
	}
}
